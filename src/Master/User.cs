/*
 * Holds the current user name and an optional flag for hiding the admin view as static,
 * process-wide values.
 */
namespace Sap.Plc.DataModel.Master
{
public class User
{
  public static string Current { get; set; }

  public static bool? HideAdminView { get; set; }

  public User()
  {
  }
}
}
