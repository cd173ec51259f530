using System;
using System.Data;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;
using torteZa.Services;

namespace torteZa
{
 public class SimpleDatabaseSecurityManager
 {
 /// <summary>
 /// Using the consts declared below is fine despite their position, since consts are compile-time
 /// values. The string ends with "Connection Timeout=30;DefaultCommandTimeout=30;".
 /// </summary>
 private static readonly string CONNECTION_STRING =
 "Server=db.engineering-services.example;" +
 "Port=3306;Database=<DATABASE_NAME>;Uid=<DATABASE_USER>;Pwd=<DATABASE_PASSWORD>;" +
 "SslMode=VerifyFull;AllowUserVariables=True;Connection Timeout=" + DB_CONNECT_TIMEOUT_SECONDS + ";" +
 "DefaultCommandTimeout=" + DB_COMMAND_TIMEOUT_SECONDS + ";";

 private const int DB_CONNECT_TIMEOUT_SECONDS = 30;
 private const int DB_COMMAND_TIMEOUT_SECONDS = 30;

 public string PCId { get; private set; }
 public int PCNumber { get; private set; }
 public string PCName { get; private set; }
 public bool IsRegistered { get; private set; }
 public bool IsValidLicense { get; private set; }
 public string ControlLicense { get; private set; }
 public string LastError { get; private set; }

 /// <summary>
 /// PCNumber 0 means no number is known yet. ControlLicense starts as ACTIVE, so only a database
 /// answer sets EXPIRED, PAUSED or INACTIVE.
 /// </summary>
 public SimpleDatabaseSecurityManager()
 {
 PCId = PCIdGenerator.GeneratePCId();
 PCNumber = 0;
 PCName = Environment.MachineName;
 IsRegistered = false;
 IsValidLicense = false;
 ControlLicense = "ACTIVE";
 LastError = string.Empty;
 }

 /// <summary>
 /// Returns true only when ValidatePCAsync does. State carries over between calls on one instance,
 /// which the retry after registration relies on.
 /// </summary>
 public async Task<bool> PerformSecurityCheckAsync()
 {
 try
 {
 // Validate via stored procedure (auto-registers new PC)
 bool validationResult = await ValidatePCAsync();

 // PRIORITY 1: If validation succeeds, mark all flags appropriately
 if (validationResult)
 {
 IsRegistered = true;
 IsValidLicense = true;
 return true;
 }

 // PRIORITY 2: Check license status FIRST before checking IsRegistered
 // If license is EXPIRED or PAUSED, show appropriate error regardless of registration status
 if (ControlLicense == "EXPIRED" || ControlLicense == "PAUSED")
 {
 // Set IsRegistered to true if PC exists (PCNumber > 0)
 // This allows showing device details in error messages
 if (PCNumber > 0)
 {
 IsRegistered = true; // PC is registered, just has expired/paused license
 }
 
 IsValidLicense = false; // License is expired/paused, so not valid
 
 // A message from the database takes precedence over this generic one.
 if (string.IsNullOrWhiteSpace(LastError))
 {
 LastError = $"License status: {ControlLicense}";
 }
 // Return false - caller will handle showing error message
 return false;
 }

 // PRIORITY 3: Check registration status for other cases
 if (PCNumber > 0)
 {
 // Here registration follows PCNumber alone, replacing the value ValidatePCAsync set from the
 // result code.
 IsRegistered = true;
 }
 else
 {
 IsRegistered = false;
 }

 IsValidLicense = false;

 if (string.IsNullOrWhiteSpace(LastError))
 {
 LastError = "PC not registered - registration required";
 }

 return false;
 }
 catch (Exception ex)
 {
 LastError = $"Security check failed: {ex.Message}";
 return false;
 }
 }

 public async Task<bool> ValidatePCAsync()
 {
 try
 {
 // A new connection is opened per call and disposed when the call ends.
 using (var connection = new MySqlConnection(CONNECTION_STRING))
 {
 await connection.OpenAsync().ConfigureAwait(false);

 using (var command = new MySqlCommand("ValidateLicense", connection))
 {
 command.CommandType = CommandType.StoredProcedure;
 command.CommandTimeout = DB_COMMAND_TIMEOUT_SECONDS;
 
 // Parameter names must match the ValidateLicense procedure's parameters.
 command.Parameters.AddWithValue("@p_pc_id", PCId);
 command.Parameters.AddWithValue("@p_pc_name", PCName);

 var resultCodeParam = new MySqlParameter("@p_result_code", MySqlDbType.Int32) { Direction = ParameterDirection.Output };
 command.Parameters.Add(resultCodeParam);
 var resultMessageParam = new MySqlParameter("@p_result_message", MySqlDbType.VarChar, 500) { Direction = ParameterDirection.Output };
 command.Parameters.Add(resultMessageParam);
 var isValidParam = new MySqlParameter("@p_is_valid", MySqlDbType.Bit) { Direction = ParameterDirection.Output };
 command.Parameters.Add(isValidParam);
 var daysRemainingParam = new MySqlParameter("@p_days_remaining", MySqlDbType.Int32) { Direction = ParameterDirection.Output };
 command.Parameters.Add(daysRemainingParam);
 var pcNumberParam = new MySqlParameter("@p_pc_number", MySqlDbType.Int32) { Direction = ParameterDirection.Output };
 command.Parameters.Add(pcNumberParam);

 await command.ExecuteNonQueryAsync().ConfigureAwait(false);

 // Converting a DBNull code or flag throws InvalidCastException, which the last catch turns into a
 // validation error.
 int resultCode = Convert.ToInt32(resultCodeParam.Value);
 string resultMessage = resultMessageParam.Value?.ToString() ?? "";
 bool isValid = Convert.ToBoolean(isValidParam.Value);
 // A null PC number counts as 0.
 int pcNumber = pcNumberParam.Value != DBNull.Value ? Convert.ToInt32(pcNumberParam.Value) : 0;

 // Only a positive number replaces the stored one, so a number from an earlier call survives.
 if (pcNumber > 0)
 {
 PCNumber = pcNumber;
 }

 // Set IsRegistered: if PCNumber > 0, PC is registered (even if license is expired/paused)
 // ResultCode 0 = ACTIVE (registered and active)
 // ResultCode 1 = NOT FOUND (not registered)
 // ResultCode 2 = INACTIVE (registered but expired/paused)
 IsRegistered = (resultCode != 1) && (pcNumber > 0);

 // Success needs both code 0 and the valid flag. Code 0 with the flag clear falls through to
 // INACTIVE.
 if (resultCode == 0 && isValid)
 {
 ControlLicense = "ACTIVE";
 LastError = string.Empty;
 return true;
 }

 // Every failure keeps the database's message as LastError.
 LastError = resultMessage;
 
 // Handle License Expired case - ResultCode = 4
 // NOTE: For expired licenses, PC IS registered (PCNumber is set above), but license is expired
 if (resultCode == 4)
 {
 ControlLicense = "EXPIRED";
 // IsRegistered is already set correctly above (true if PCNumber > 0, false if not registered)
 }
 // Handle License Paused or Inactive case - ResultCode = 2
 else if (resultCode == 2)
 {
 if (resultMessage.IndexOf("Status:", StringComparison.OrdinalIgnoreCase) >= 0)
 {
 // The status is the text after the last colon. For example, "State. Status: Paused" gives
 // "Paused", which matches PAUSED case-insensitively.
 int idx = resultMessage.LastIndexOf(':');
 string status = idx >= 0 ? resultMessage.Substring(idx + 1).Trim() : resultMessage;

 if (status.Equals("EXPIRED", StringComparison.OrdinalIgnoreCase))
 {
 ControlLicense = "EXPIRED";
 }
 else if (status.Equals("PAUSED", StringComparison.OrdinalIgnoreCase))
 {
 ControlLicense = "PAUSED";
 }
 else
 {
 ControlLicense = "INACTIVE";
 }
 }
 else if (resultMessage.IndexOf("EXPIRED", StringComparison.OrdinalIgnoreCase) >= 0)
 {
 ControlLicense = "EXPIRED";
 }
 else if (resultMessage.IndexOf("PAUSED", StringComparison.OrdinalIgnoreCase) >= 0)
 {
 ControlLicense = "PAUSED";
 }
 else
 {
 ControlLicense = "INACTIVE";
 }
 }
 else
 {
 // Any other code, including 1, becomes INACTIVE. The caller then decides from IsRegistered.
 ControlLicense = "INACTIVE";
 }

 return false;
 }
 }
 }
 catch (MySqlException ex)
 {
 // Timeouts get a message about the connection instead of the raw error. Every error path leaves
 // IsRegistered and ControlLicense as they were.
 if (IsTimeout(ex))
 {
 LastError = "Database request timed out. Please check your internet connection and try again.";
 // On timeout, don't set IsRegistered to false - keep last known state
 // IsValidLicense will be set by the caller (PerformSecurityCheckAsync)
 }
 else
 {
 LastError = $"Validation error: {ex.Message}";
 // On error, don't set IsRegistered to false - keep last known state
 // IsValidLicense will be set by the caller (PerformSecurityCheckAsync)
 }
 return false;
 }
 catch (TimeoutException)
 {
 LastError = "Database request timed out. Please check your internet connection and try again.";
 // On timeout, don't set IsRegistered to false - keep last known state
 // This preserves the registration status even if currently offline
 // IsValidLicense will be set by the caller (PerformSecurityCheckAsync)
 return false;
 }
 catch (Exception ex)
 {
 LastError = $"Validation error: {ex.Message}";
 // On error, don't set IsRegistered to false - keep last known state
 // IsValidLicense will be set by the caller (PerformSecurityCheckAsync)
 return false;
 }
 }

 /// <summary>
 /// A timeout is a TimeoutException, a MySqlException wrapping one, or any message containing
 /// "timeout" in any case.
 /// </summary>
 private static bool IsTimeout(Exception ex)
 {
 if (ex is TimeoutException) return true;
 var my = ex as MySqlException;
 if (my != null)
 {
 if (my.InnerException is TimeoutException) return true;
 // MySqlExceptions are decided here, never by the message test below.
 return my.Message != null && my.Message.IndexOf("timeout", StringComparison.OrdinalIgnoreCase) >= 0;
 }
 if (ex.Message != null && ex.Message.IndexOf("timeout", StringComparison.OrdinalIgnoreCase) >= 0) return true;
 return false;
 }
 }
}
