/*
 * Three xunit tests drive pieces of the program's start directly. The first builds a
 * SimpleDatabaseSecurityManager and requires its check to return false, with the state asserted
 * below. The second sets TORTEZA_PING_HOST to the loopback address and calls Program's private
 * static CheckInternetConnection through reflection. The third opens the registration form and
 * clicks Register through the Ui helpers, pumping queued continuations until the click handler
 * ends.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace torteZa.Tests
{
    /// <summary>
    /// The start as Program.Main runs it on a machine that can't reach the licence database: the
    /// check refuses, the connectivity check pings the host the setting names, and the registration
    /// form refuses both an empty email and the database's failure.
    /// </summary>
    public class StartTests
    {

        [Fact]
        public async Task Licence_check_refuses_when_the_database_cannot_be_reached()
        {
            var security = new SimpleDatabaseSecurityManager();

            Assert.False(await security.PerformSecurityCheckAsync());
            Assert.False(security.IsRegistered);
            Assert.False(security.IsValidLicense);
            Assert.Equal("ACTIVE", security.ControlLicense);
            Assert.StartsWith("Validation error", security.LastError);
            // Two managers built separately must report the same PC id, so the id may not change
            // from one instance to the next.
            Assert.Equal(security.PCId, new SimpleDatabaseSecurityManager().PCId);
        }

        [Fact]
        public void Connectivity_check_pings_the_host_the_setting_names()
        {
            // The variable stays set for the rest of the test process, so later tests see it too.
            Environment.SetEnvironmentVariable("TORTEZA_PING_HOST", "127.0.0.1");
            var check = typeof(SimpleDatabaseSecurityManager).Assembly.GetType("torteZa.Program")
                .GetMethod("CheckInternetConnection", BindingFlags.Static | BindingFlags.NonPublic);

            Assert.True((bool)check.Invoke(null, null));
        }

        [Fact]
        public void Registration_refuses_an_empty_email_and_reports_the_database_refusal()
        {
            // The context is installed before the form exists, so the click handler's await
            // resumes through PumpUntil on this thread.
            using (Ui.UseFormsContext())
            using (var form = new DeviceRegistrationForm())
            {
                form.SetPCId("1234-5678");
                form.Show();
                var status = Ui.Field<Control>(form, "lblStatus");
                var register = Ui.Field<Control>(form, "btnRegister");

                ((IButtonControl)register).PerformClick();
                Assert.Equal("Please enter your email address.", status.Text);

                Ui.Field<Control>(form, "txtEmail").Text = "user@example.com";
                ((IButtonControl)register).PerformClick();
                // The handler disables the button around its await, so the button becoming enabled
                // again marks the end of the handler.
                Ui.PumpUntil(() => register.Enabled);

                Assert.StartsWith("Registration failed: ", status.Text);
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.True(form.Visible);
            }
        }
    }
}
