using FleetManagerApp.EventsArgs;
using System;
using System.IO;
using System.Threading.Tasks;

namespace FleetManagerApp.Interfaces
{
    /// <summary>
    /// Interface qui permet l'utilisation des outils dont on à besoin en fonction du device (sauvegarde de DB)
    /// </summary>
    public interface IDeviceTool
    {
        #region Events

        /// <summary>
        /// Occurs when [on card inserted].
        /// </summary>
        event EventHandler<InsertCardEventArgs> OnCardInserted;

        /// <summary>
        /// Occurs when [on converted].
        /// </summary>
        event EventHandler<ImageConvertedEventArgs> OnImageConverted;

        #endregion

        #region Methods

        /// <summary>
        /// Allow to insert  application to insert a card in ipad
        /// </summary>
        /// <param name="isInserted"></param>
        void InsertCard(bool isInserted);

        /// <summary>
        /// Close the application
        /// </summary>
        void CloseApp();

        /// <summary>
        /// Permet de retourner le dossier comprenant la base de données Sqlite en fonction de système d'expoitation
        /// </summary>
        /// <param name="filename">Nom du fichier de la base de données</param>
        /// <returns>Filepath of DB</returns>
        string GetDatabaseFilePath(string filename);

        /// <summary>
        /// Conversion d'un tableau de Bytes en image stream
        /// </summary>
        /// <param name="array">Tableau d'octets</param>
        /// <param name="heightOfImg">Hauteur de l'image</param>
        /// <returns>Stream de l'image</returns>
        Stream ConvertBytesToImageStream(byte[] array, int heightOfImg);

        /// <summary>
        /// Convertion dune image en Byte[ ]
        /// </summary>
        /// <param name="imgPath"></param>
        /// <returns></returns>
        Task ImageToBytes(string imgPath);

        /// <summary>
        /// Permet de récupérer un flux d'image en fonction de la plateforme utilisé Android IOS WindowsPhone Tablet...
        /// </summary>
        /// <returns>Tâche stream d'images</returns>
        Task<Stream> PickPictureStreamAsync();

        /// <summary>
        /// Permet de récupérer les octets d'un fichier dont le chemin d'accès est passé en paramètres
        /// Constitution du tableau d'octets à contacter sur le devie.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        byte[] GetUpgradeFileBytes(string path);

        /// <summary>
        /// Permet d'ouvrir les paramètres de l'appareil
        /// </summary>
        void OpenDeviceSettings();

        /// <summary>
        /// Permet de savoir si l'appareil dispose d'une connexion internet
        /// </summary>
        /// <returns>True si en ligne, false sinon</returns>
        bool IsOnline();

        #endregion
    }
}
