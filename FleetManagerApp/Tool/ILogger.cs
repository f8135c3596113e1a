namespace FleetManagerApp.Tool
{
    /// <summary>
    /// Interface pour le service de logs
    /// </summary>
    public interface ILogger
    {        
        /// <summary>
        /// Affichage d'un message d'information
        /// </summary>
        /// <param name="msg">Contenu du message</param>
        void Info(string msg);
        
        /// <summary>
        /// Affichage d'un message d'erreur
        /// </summary>
        /// <param name="msg">Contenu du message</param>
        void Error(string msg);
    }
}
