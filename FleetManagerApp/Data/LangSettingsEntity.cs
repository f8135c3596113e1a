using SQLite;

namespace FleetManagerApp.Data
{
    /// <summary>
    /// Entité représentant la langue de l'application en DB 
    /// </summary>
    public class LangSettingsEntity
    {
        #region Attributes
        
        /// <summary>
        /// Identifiant de l'entité
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// Langue de l'application
        /// </summary>
        public string AppLang { get; set; } 

        #endregion
    }
}
