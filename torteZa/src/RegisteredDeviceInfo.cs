/*
 * Holds one registered device's record: number, ID, machine name, email, license status, dates and
 * days remaining. Expiration and last access may be null.
 */
using System.Net.Sockets;
using System.Management;
using torteZa.Services;

namespace torteZa
{
 public class RegisteredDeviceInfo
 {
 public int PCNumber { get; set; }
 public string PCId { get; set; }
 public string PCName { get; set; }
 public string Email { get; set; }
 public string LicenseStatus { get; set; }
 public System.DateTime RegistrationDate { get; set; }
 public System.DateTime? ExpirationDate { get; set; }
 public System.DateTime? LastAccess { get; set; }
 public int DaysRemaining { get; set; }
 }
}
