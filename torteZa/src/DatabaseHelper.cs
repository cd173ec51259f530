/*
 * Registers devices in a MySQL database and looks them up there. Each public call builds the
 * connection string from the constants, opens its own connection, runs one command and disposes
 * it, so calls share no connection. RegisterDeviceAsync runs the RegisterPC stored procedure and
 * turns its output parameters, or any exception, into a RegistrationResult instead of throwing.
 * GetCurrentUserDeviceAsync reads the row whose pc_id equals the id from GeneratePCId, and
 * GetCurrentUserDevice blocks on that task. Both lookups return null for a missing row and for any
 * failure.
 */
using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;
using torteZa.Services;

namespace torteZa
{
    public class DatabaseHelper
    {
        private const string SERVER = "db.example";
        private const string PORT = "3306";
        private const string DATABASE = "app_database";
        private const string USERNAME = "app_user";
        private const string PASSWORD = "<DB_PASSWORD>";

        private const int DB_CONNECT_TIMEOUT_SECONDS = 30;
        /// <summary>
        /// This one constant feeds both the connection's DefaultCommandTimeout and each command's
        /// CommandTimeout, so the two limits always agree.
        /// </summary>
        private const int DB_COMMAND_TIMEOUT_SECONDS = 30;

        private static string GetConnectionString()
        {
            // SslMode=Preferred uses TLS when the server offers it and connects without it
            // otherwise. AllowUserVariables lets SQL text contain @variables that are not command
            // parameters. utf8mb4 keeps four-byte characters intact.
            return $"Server={SERVER};Port={PORT};Database={DATABASE};Uid={USERNAME};Pwd={PASSWORD};CharSet=utf8mb4;SslMode=Preferred;AllowUserVariables=True;Connection Timeout={DB_CONNECT_TIMEOUT_SECONDS};DefaultCommandTimeout={DB_COMMAND_TIMEOUT_SECONDS};";
        }

        public static string GeneratePCId()
        {
            return PCIdGenerator.GeneratePCId();
        }

        /// <summary>
        /// Success comes only from a result code of 0. Any other failure, whether the procedure
        /// reports it or an exception is raised, becomes Success = false with a message.
        /// </summary>
        public static async Task<RegistrationResult> RegisterDeviceAsync(string pcId, string pcName, string email)
        {
            // Starts as a failure so that fields a catch block leaves alone keep defined values;
            // PCNumber stays 0 when an exception occurs before the output is read.
            var result = new RegistrationResult { Success = false, ErrorMessage = string.Empty, PCNumber = 0 };

            try
            {
                using (var connection = new MySqlConnection(GetConnectionString()))
                {
                    await connection.OpenAsync().ConfigureAwait(false);

                    using (var command = new MySqlCommand("RegisterPC", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandTimeout = DB_COMMAND_TIMEOUT_SECONDS;
                        
                        command.Parameters.AddWithValue("@p_pc_id", pcId);
                        // A null name falls back to this machine's name and a null email to an
                        // empty string. pcId is passed unchanged, even when null.
                        command.Parameters.AddWithValue("@p_pc_name", pcName ?? Environment.MachineName);
                        command.Parameters.AddWithValue("@p_email", email ?? string.Empty);

                        // These output parameters must carry the names the procedure declares.
                        // Their values can be read only after ExecuteNonQueryAsync completes.
                        var resultCodeParam = new MySqlParameter("@p_result_code", MySqlDbType.Int32)
                        {
                            Direction = ParameterDirection.Output
                        };
                        command.Parameters.Add(resultCodeParam);

                        var resultMessageParam = new MySqlParameter("@p_result_message", MySqlDbType.VarChar, 500)
                        {
                            Direction = ParameterDirection.Output
                        };
                        command.Parameters.Add(resultMessageParam);

                        // Add output parameter for PC number
                        var pcNumberParam = new MySqlParameter("@p_pc_number", MySqlDbType.Int32)
                        {
                            Direction = ParameterDirection.Output
                        };
                        command.Parameters.Add(pcNumberParam);

                        await command.ExecuteNonQueryAsync().ConfigureAwait(false);

                        // A null result code makes Convert.ToInt32 throw InvalidCastException,
                        // which the general catch below reports as an "Error: ..." message.
                        int resultCode = Convert.ToInt32(resultCodeParam.Value);
                        string resultMessage = resultMessageParam.Value?.ToString() ?? "";
                        // Unlike the result code, a null PC number is tolerated and reported as 0.
                        int pcNumber = (pcNumberParam.Value != DBNull.Value) ? Convert.ToInt32(pcNumberParam.Value) : 0;

                        // Set PC number in result
                        result.PCNumber = pcNumber;

                        // result_code: 0 = success
                        if (resultCode == 0)
                        {
                            result.Success = true;
                            result.ErrorMessage = string.Empty;
                        }
                        else
                        {
                            // Any non-zero code counts as failure, and the procedure's own message
                            // becomes the error text. PCNumber still keeps whatever the procedure
                            // returned.
                            result.Success = false;
                            result.ErrorMessage = resultMessage;
                        }
                    }
                }
            }
            catch (MySqlException mysqlEx)
            {
                // This catch must stay ahead of the general Exception catch, which would otherwise
                // absorb MySQL errors before the timeout check and the error mapping run.
                result.Success = false;
                
                // Check for timeout specifically
                if (IsTimeout(mysqlEx))
                {
                    result.ErrorMessage = "Database request timed out. Please check your internet connection and try again.";
                }
                else
                {
                    result.ErrorMessage = GetMySqlErrorMessage(mysqlEx);
                }
            }
            catch (TimeoutException)
            {
                result.Success = false;
                result.ErrorMessage = "Database request timed out. Please check your internet connection and try again.";
            }
            catch (Exception ex)
            {
                // Covers every other exception, such as the InvalidCastException from a null
                // result code. Only one level of InnerException is appended.
                result.Success = false;
                result.ErrorMessage = $"Error: {ex.Message}";
                
                // Include inner exception details if available
                if (ex.InnerException != null)
                {
                    result.ErrorMessage += $"\nInner Exception: {ex.InnerException.Message}";
                }
            }

            return result;
        }

        /// <summary>
        /// Outcome of RegisterDeviceAsync. ErrorMessage is empty on success. PCNumber is the
        /// procedure's output, or 0 when that output was null or an exception came before it was
        /// read.
        /// </summary>
        public class RegistrationResult
        {
            public bool Success { get; set; }
            public string ErrorMessage { get; set; }
            public int PCNumber { get; set; }
        }

        /// <summary>
        /// Gets the current user's registered device information from the registered_pcs table (async version)
        /// </summary>
        public static async Task<RegisteredDeviceInfo> GetCurrentUserDeviceAsync()
        {
            try
            {
                // The lookup key is regenerated here rather than passed in, so a device registered
                // under a different pc_id is not found.
                string currentPCId = GeneratePCId();
                
                using (var connection = new MySqlConnection(GetConnectionString()))
                {
                    await connection.OpenAsync().ConfigureAwait(false);
                    
                    // DATEDIFF counts calendar days from now to the expiration date. An expiration
                    // ten days ahead gives 10, a past one gives a negative number, and a null one
                    // gives null, which is read below as 0.
                    string query = @"
                        SELECT 
                            pc_number,
                            pc_id,
                            pc_name,
                            email,
                            control_license,
                            registration_date,
                            license_expiration_date,
                            last_access,
                            DATEDIFF(license_expiration_date, NOW()) as days_remaining
                        FROM registered_pcs 
                        WHERE pc_id = @pcId
                        LIMIT 1";
                    
                    using (var command = new MySqlCommand(query, connection))
                    {
                        command.CommandTimeout = DB_COMMAND_TIMEOUT_SECONDS;
                        command.Parameters.AddWithValue("@pcId", currentPCId);
                        
                        using (var reader = await command.ExecuteReaderAsync().ConfigureAwait(false))
                        {
                            if (await reader.ReadAsync().ConfigureAwait(false))
                            {
                                // Column indexes follow the SELECT order. pc_number and pc_id are
                                // read without null checks, and every other column has a fallback.
                                // A null registration_date becomes DateTime.MinValue, which
                                // DeviceInfoForm shows as N/A.
                                var device = new RegisteredDeviceInfo
                                {
                                    PCNumber = reader.GetInt32(0),
                                    PCId = reader.GetString(1),
                                    PCName = reader.IsDBNull(2) ? "Unknown" : reader.GetString(2),
                                    Email = reader.IsDBNull(3) ? "" : reader.GetString(3),
                                    LicenseStatus = reader.IsDBNull(4) ? "INACTIVE" : reader.GetString(4),
                                    RegistrationDate = reader.IsDBNull(5) ? DateTime.MinValue : reader.GetDateTime(5),
                                    ExpirationDate = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6),
                                    LastAccess = reader.IsDBNull(7) ? (DateTime?)null : reader.GetDateTime(7),
                                    DaysRemaining = reader.IsDBNull(8) ? 0 : reader.GetInt32(8)
                                };
                                
                                return device;
                            }
                        }
                    }
                }
                
                return null; // Device not found
            }
            catch
            {
                // Any exception, including a failed connection, is swallowed here, so callers see
                // the same null as for an unregistered device.
                return null; // Return null on error
            }
        }

        /// <summary>
        /// Gets the current user's registered device information (synchronous version for backward compatibility)
        /// </summary>
        public static RegisteredDeviceInfo GetCurrentUserDevice()
        {
            // Use async version and wait for result
            try
            {
                // Blocks the calling thread until the lookup finishes. The awaits in this class
                // use ConfigureAwait(false), so their continuations do not need to resume on the
                // blocked caller's synchronization context.
                return GetCurrentUserDeviceAsync().GetAwaiter().GetResult();
            }
            catch
            {
                return null; // Return null on error
            }
        }

        private static string GetMySqlErrorMessage(MySqlException ex)
        {
            // Known error numbers get a fixed hint. An unlisted number N yields "MySQL Error N: "
            // followed by the exception message.
            switch (ex.Number)
            {
                case 1042:
                    return "Cannot connect to MySQL server. Check if the server is running and accessible.";
                case 1045:
                    return "Access denied. Check username and password.";
                case 1049:
                    return "Unknown database. Check if the database name is correct.";
                case 2003:
                    return "Can't connect to MySQL server. Check hostname and port.";
                case 2006:
                    return "MySQL server has gone away. Connection was lost.";
                case 2013:
                    return "Lost connection to MySQL server during query.";
                default:
                    return $"MySQL Error {ex.Number}: {ex.Message}";
            }
        }

        /// <summary>
        /// Checks in order: the exception type, then a TimeoutException as inner exception, then
        /// the text "timeout" anywhere in the message, ignoring case. A MySqlException whose
        /// message reads "Connect Timeout expired" therefore counts as a timeout even with no inner
        /// exception.
        /// </summary>
        private static bool IsTimeout(Exception ex)
        {
            if (ex is TimeoutException)
                return true;
            
            var mysqlEx = ex as MySqlException;
            if (mysqlEx != null)
            {
                // Check if inner exception is TimeoutException
                if (mysqlEx.InnerException is TimeoutException)
                    return true;
                    
                // Check for timeout in error message
                if (mysqlEx.Message != null && mysqlEx.Message.IndexOf("timeout", StringComparison.OrdinalIgnoreCase) >= 0)
                    return true;
            }
            
            // Check general exception message
            if (ex.Message != null && ex.Message.IndexOf("timeout", StringComparison.OrdinalIgnoreCase) >= 0)
                return true;
                
            return false;
        }
    }
}
