using FleetManagerApp.DTCOSmartLinkLib.Commands;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands.Upgrade
{
    /// <summary>
    /// informs if a command is finish in command upgrade
    /// </summary>
    public interface ISmartLinkOperationCallback
    {
        /// <summary>
        /// Informs if a command is finish in command upgrade.
        /// </summary>
        /// <param name="operationResult"></param>
        void OnSmartLinkOperationResult(SmartLinkOperationResult operationResult);
    }
}
