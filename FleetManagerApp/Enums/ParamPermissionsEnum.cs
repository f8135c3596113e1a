/*
 * Permission kinds with implicit values, from Read at 0 to ReadLicense at 3.
 */
namespace FleetManagerApp.Enums
{
    public enum ParamPermissionsEnum
    {
        Read,
        Write,
        ReadWrite,
        ReadLicense
    }
}
