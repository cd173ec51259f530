/*
 * Starts the application as a single instance, applies the skin and PDF license settings, and
 * opens the main dashboard only after a database-backed license check passes. Main holds a named
 * mutex for the whole run and releases it in a finally block once the message loop ends.
 * PerformSecurityCheck drives a SimpleDatabaseSecurityManager. A passing check returns at once. An
 * EXPIRED or PAUSED status shows a copyable details dialog and stops. An unregistered device goes
 * through an internet probe and then the registration form. Any other failure shows the manager's
 * LastError. Every failure path shows its own message and returns false, so Main simply exits.
 */
using System;
using System.Net.NetworkInformation;
using System.Net.Http;
using System.Windows.Forms;
using QuestPDF.Infrastructure;
using MySql.Data.MySqlClient;
using System.Data.Common;
using torteZa.Services;
using DevExpress.XtraEditors;

namespace torteZa
{
 internal static class Program
 {
 private const string SUPPORT_EMAIL = "support@engineering-services.example";
 private const string SUPPORT_WHATSAPP = "+000 00 000 0000";
 private const string MUTEX_NAME = "GALRILIA_ToolsUI_SingleInstance_Mutex";
 /// <summary>
 /// Held in a static field so the mutex stays referenced for the whole message loop and can be
 /// released in Main's finally block.
 /// </summary>
 private static System.Threading.Mutex mutex;

 [STAThread]
 static void Main()
 {
 bool createdNew;
 // Asks for initial ownership of the named mutex. createdNew is false when another process already
 // created it, and in that case this thread does not own it.
 mutex = new System.Threading.Mutex(true, MUTEX_NAME, out createdNew);

 if (!createdNew)
 {
 // Another instance of the application is already running
 MessageBox.Show(
 "torteZa is already running.\n\n" +
 "Only one instance of the application can be open at a time.\n\n" +
 "Please close the existing instance or use it instead.",
 "Application Already Running",
 MessageBoxButtons.OK,
 MessageBoxIcon.Information);
 // This return comes before the try block, so the finally that releases the mutex does not run for
 // a mutex this process never owned.
 return;
 }

 DevExpress.UserSkins.BonusSkins.Register();
 DevExpress.Skins.SkinManager.EnableFormSkins();
 Application.EnableVisualStyles();
 // WinForms requires this call before the first window is created, or it throws.
 Application.SetCompatibleTextRenderingDefault(false);

 // QuestPDF community license
 QuestPDF.Settings.License = LicenseType.Community;

 // SECURITY: Perform database-based security validation
 try
 {
 // Application.Run blocks until the dashboard closes. The finally below then releases the mutex
 // whether the check passed, failed or threw.
 if (PerformSecurityCheck())
 {
 Application.Run(new MainDashboard());
 }
 else
 {
 // Exit application if security check fails
 Application.Exit();
 }
 }
 finally
 {
 if (mutex != null)
 {
 mutex.ReleaseMutex();
 mutex.Dispose();
 }
 }
 }

 /// <summary>
 /// Returns true only when the device may start, and every false path has already shown the user a
 /// message. The async check is waited on synchronously because Main runs without an async context.
 /// </summary>
 private static bool PerformSecurityCheck()
 {
 try
 {
 // Create security manager instance
 var securityManager = new SimpleDatabaseSecurityManager();

 // Perform comprehensive security check
 bool isValid = securityManager.PerformSecurityCheckAsync().GetAwaiter().GetResult();

 // A failed check is sorted by ControlLicense before IsRegistered, because the manager marks known
 // PCs with an expired or paused status as registered, and those must not reach the registration
 // form.
 if (isValid)
 {
 return true;
 }
 else
 {
 // Check license status FIRST - if EXPIRED, don't show registration form
 if (securityManager.ControlLicense == "EXPIRED" || securityManager.ControlLicense == "PAUSED")
 {
 // License is expired or paused - show error and exit
 if (securityManager.ControlLicense == "EXPIRED")
 {
 // The expired and paused dialogs differ only in their title, first line and status text. Both
 // list the PC number, name and ID so support can identify the device.
 string message = "License Expired - Access Denied";
 var body = new System.Text.StringBuilder();
 body.AppendLine("Your 30-day trial license has expired.");
 body.AppendLine();
 body.AppendLine("Device Details");
 body.AppendLine($"PC Number: #{securityManager.PCNumber}");
 body.AppendLine($"PC Name: {securityManager.PCName}");
 body.AppendLine($"PC ID: {securityManager.PCId}");
 body.AppendLine("License Status: EXPIRED");
 body.AppendLine();
 body.AppendLine("The application cannot run with an expired license.");
 body.AppendLine();
 body.AppendLine("Support Contact");
 body.AppendLine($"Email: {SUPPORT_EMAIL}");
 body.AppendLine($"WhatsApp: {SUPPORT_WHATSAPP}");
 body.AppendLine();
 body.AppendLine("Please provide your PC details above when contacting support.");
 body.AppendLine("The application will now close.");
 
 var text = body.ToString();
 // ShowCopyableMessageDialog takes the body first and the title second, so the text goes before
 // the title here.
 ShowCopyableMessageDialog(text, message);
 }
 else
 {
 string message = "License Paused - Access Denied";
 var body = new System.Text.StringBuilder();
 body.AppendLine("Your license has been paused by the administrator.");
 body.AppendLine();
 body.AppendLine("Device Details");
 body.AppendLine($"PC Number: #{securityManager.PCNumber}");
 body.AppendLine($"PC Name: {securityManager.PCName}");
 body.AppendLine($"PC ID: {securityManager.PCId}");
 body.AppendLine("License Status: PAUSED");
 body.AppendLine();
 body.AppendLine("The application cannot run with a paused license.");
 body.AppendLine();
 body.AppendLine("Support Contact");
 body.AppendLine($"Email: {SUPPORT_EMAIL}");
 body.AppendLine($"WhatsApp: {SUPPORT_WHATSAPP}");
 body.AppendLine();
 body.AppendLine("Please provide your PC details above when contacting support.");
 body.AppendLine("The application will now close.");
 
 var text = body.ToString();
 ShowCopyableMessageDialog(text, message);
 }
 
 // Either status ends start-up without offering registration.
 return false;
 }
 
 // Check if not registered - show registration form
 if (!securityManager.IsRegistered)
 {
 // Device not registered - check internet connection first
 if (!CheckInternetConnection())
 {
 // Registration is attempted only when CheckInternetConnection reports a connection.
 MessageBox.Show(
 $"No Internet Connection Detected\n\n" +
 $"The application requires an active internet connection to register your device.\n\n" +
 $"Please check your internet connection and try again.",
 "Internet Connection Required",
 MessageBoxButtons.OK,
 MessageBoxIcon.Warning);
 return false;
 }
 
 // Show registration form
 if (ShowRegistrationForm(securityManager))
 {
 // Registration and verification successful
 return true;
 }
 else
 {
 // Registration cancelled or failed
 return false;
 }
 }
 else
 {
 // Other validation failure (not paused/expired/not registered)
 MessageBox.Show(
 $"Database validation failed.\n\n{securityManager.LastError}",
 "Database Error",
 MessageBoxButtons.OK,
 MessageBoxIcon.Error);
 // Reached by registered devices that failed for another reason, such as an INACTIVE status or a
 // database error, and shows whatever the manager put in LastError.
 return false;
 }
 }
 }
 catch (AggregateException ax)
 {
 // Lists each inner exception on its own line as its type name and message.
 string errorMessage = $"Security check failed with errors:\n\n";
 foreach (var innerEx in ax.InnerExceptions)
 {
 errorMessage += $"- {innerEx.GetType().Name}: {innerEx.Message}\n";
 }
 
 MessageBox.Show(errorMessage, "Database Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
 return false;
 }
 catch (Exception ex)
 {
 MessageBox.Show(
 $"Security check failed with error:\n\n{ex.GetType().Name}: {ex.Message}",
 "Database Connection Error",
 MessageBoxButtons.OK,
 MessageBoxIcon.Error);
 return false;
 }
 }

 /// <summary>
 /// Opens the registration dialog preloaded with this device's PC ID. On OK it reruns the full
 /// security check on the same manager, so PCNumber, PCName and LastError reflect the new
 /// registration. Returns true only when that second check passes. A cancel, a failed recheck or an
 /// exception each show a message and return false.
 /// </summary>
 private static bool ShowRegistrationForm(SimpleDatabaseSecurityManager securityManager)
 {
 try
 {
 using (var registrationForm = new DeviceRegistrationForm())
 {
 registrationForm.SetPCId(securityManager.PCId);
 // Any result other than OK is treated as a cancel, and the using block disposes the form after
 // ShowDialog returns.
 var result = registrationForm.ShowDialog();

 if (result == DialogResult.OK)
 {
 // Registration was successful, now retry validation
 bool isValidRetry = securityManager.PerformSecurityCheckAsync().GetAwaiter().GetResult();
 
 if (isValidRetry)
 {
 // Registration and validation successful
 MessageBox.Show(
 $"Device registered successfully!\n\n" +
 $"PC Number: #{securityManager.PCNumber}\n" +
 $"PC Name: {securityManager.PCName}\n\n" +
 $"Your 30-day trial license is now active.",
 "Registration Successful",
 MessageBoxButtons.OK,
 MessageBoxIcon.Information);
 return true;
 }
 else
 {
 // Registration succeeded but validation failed (e.g., license not active)
 MessageBox.Show(
 $"Registration completed but verification failed.\n\nError: {securityManager.LastError}",
 "Verification Failed",
 MessageBoxButtons.OK,
 MessageBoxIcon.Warning);
 return false;
 }
 }
 else
 {
 // User cancelled registration
 MessageBox.Show(
 "Registration was cancelled.\n\n" +
 "The application cannot run without device registration.",
 "Registration Required",
 MessageBoxButtons.OK,
 MessageBoxIcon.Information);
 return false;
 }
 }
 }
 catch (Exception ex)
 {
 MessageBox.Show(
 $"Error showing registration form:\n\n{ex.Message}",
 "Registration Error",
 MessageBoxButtons.OK,
 MessageBoxIcon.Error);
 return false;
 }
 }


 /// <summary>
 /// Probes connectivity in three steps: the OS network-available flag, one ping with a 3-second
 /// timeout to the host in TORTEZA_PING_HOST (or the default address when it is unset), and then an
 /// HTTP GET with a 5-second timeout. A ping that returns a non-success status falls through to the
 /// HTTP attempt. An exception from the ping itself lands in the outer catch and returns false.
 /// </summary>
 private static bool CheckInternetConnection()
 {
 try
 {
 // Check if network is available
 if (!NetworkInterface.GetIsNetworkAvailable())
 {
 return false;
 }

 // Try to ping the host named by the TORTEZA_PING_HOST setting (Google's DNS server, 8.8.8.8, by default) with timeout
 string pingHost = Environment.GetEnvironmentVariable("TORTEZA_PING_HOST") ?? "8.8.8.8";
 using (var ping = new System.Net.NetworkInformation.Ping())
 {
 var reply = ping.Send(pingHost, 3000); // 3 second timeout
 if (reply != null && reply.Status == IPStatus.Success)
 {
 return true;
 }
 }

 // If ping fails, try HTTP connection as backup
 try
 {
 using (var httpClient = new HttpClient())
 {
 httpClient.Timeout = TimeSpan.FromSeconds(5);
 var response = httpClient.GetAsync("http://www.google.com").GetAwaiter().GetResult();
 // Only a success status code counts as connected. An HTTP exception is caught just below and also
 // gives false.
 return response.IsSuccessStatusCode;
 }
 }
 catch
 {
 return false;
 }
 }
 catch
 {
 // If any error occurs, assume no internet connection
 return false;
 }
 }

 /// <summary>
 /// Shows the text in a LicensePromptForm instead of a MessageBox. The parameters are message then
 /// title, while SetContent takes title then message.
 /// </summary>
 private static void ShowCopyableMessageDialog(string message, string title)
 {
 using (var dlg = new LicensePromptForm())
 {
 dlg.SetContent(title, message);
 dlg.ShowDialog();
 }
 }
 }
}
