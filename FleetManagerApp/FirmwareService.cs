using System;
using System.Net.Http;
using System.Threading.Tasks;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.Models;
using FleetManagerApp.Tool;
using Newtonsoft.Json;

namespace FleetManagerApp
{
    /// <summary>
    /// Asks the firmware portal for the newest adapter firmware and downloads its image. The
    /// setting FLEET_PORTAL_URL, when set, takes the place of the portal's scheme and host.
    /// </summary>
    public class FirmwareService
    {
        #region Variables

        private static readonly HttpClient _client = new HttpClient();

        #endregion

        #region Methods

        /// <summary>
        /// Gets the portal's version info for the adapter, or null when the portal gives none.
        /// </summary>
        public async Task<FirmwareResponseModel> GetVersionInfo(string serialNum, string firmwareVersion)
        {
            try
            {
                string request = SmartLinkConstants.FIRMWARE_LINK_REQUEST
                    .Replace("serialNum", serialNum)
                    .Replace("firmwareVersion", firmwareVersion);
                string portal = Environment.GetEnvironmentVariable("FLEET_PORTAL_URL");
                if (!string.IsNullOrEmpty(portal))
                {
                    var uri = new Uri(request);
                    request = portal.TrimEnd('/') + request.Substring(uri.GetLeftPart(UriPartial.Authority).Length);
                }
                string json = await _client.GetStringAsync(request);
                return JsonConvert.DeserializeObject<FirmwareResponseModel>(json);
            }
            catch (Exception ex)
            {
                LoggerSingleton.LoggerInstance.Error("FIRMWARE VERSION REQUEST ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Downloads the firmware image, or null on failure.
        /// </summary>
        public async Task<byte[]> DownloadFirmwareFile(string url)
        {
            try
            {
                return await _client.GetByteArrayAsync(url);
            }
            catch (Exception ex)
            {
                LoggerSingleton.LoggerInstance.Error("FIRMWARE DOWNLOAD ERROR: " + ex.Message);
                return null;
            }
        }

        #endregion
    }
}
