namespace Launcher.Properties {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class UserMessages_fr_FR {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UserMessages_fr_FR() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Launcher.Properties.UserMessages_fr-FR", typeof(UserMessages_fr_FR).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Create Updater: erreur.
        /// </summary>
        public static string CREATE_ERROR_HEADER {
            get {
                return ResourceManager.GetString("CREATE_ERROR_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de localiser l&apos;installation Create. Veuillez installer Create en lançant le Jeu.Exe ainsi que son programme d&apos;installation..
        /// </summary>
        public static string CREATE_ERROR1 {
            get {
                return ResourceManager.GetString("CREATE_ERROR1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Create Updater doit être exécuté depuis le répertoire [{0}]..
        /// </summary>
        public static string CREATE_ERROR2 {
            get {
                return ResourceManager.GetString("CREATE_ERROR2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur critique s&apos;est produite durant l&apos;opération de contrôle de mise à jour [{0}]. Create Updater se terminera à présent..
        /// </summary>
        public static string CREATE_ERROR3 {
            get {
                return ResourceManager.GetString("CREATE_ERROR3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de lancer Create [{0}]. Vérifier l&apos;installation de Create et réessayer..
        /// </summary>
        public static string CREATE_ERROR4 {
            get {
                return ResourceManager.GetString("CREATE_ERROR4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Jouer..
        /// </summary>
        public static string CREATE_PLAY_BUTTON {
            get {
                return ResourceManager.GetString("CREATE_PLAY_BUTTON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connecté à la base de données FESL. Vérification des mises à jours..
        /// </summary>
        public static string CREATE_PROGRESS1 {
            get {
                return ResourceManager.GetString("CREATE_PROGRESS1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mises à jours en recherche..
        /// </summary>
        public static string CREATE_PROGRESS2 {
            get {
                return ResourceManager.GetString("CREATE_PROGRESS2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Recherche des mises à jours terminée..
        /// </summary>
        public static string CREATE_PROGRESS3 {
            get {
                return ResourceManager.GetString("CREATE_PROGRESS3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Version courante de Create [{0}].
        ///Cliquer oui pour obtenir la version suivante de Create..
        /// </summary>
        public static string CREATE_UPDATE_TEXT1 {
            get {
                return ResourceManager.GetString("CREATE_UPDATE_TEXT1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Version courante de Create [{0}].
        ///Cliquer non pour lancer le jeu avec la version actuelle..
        /// </summary>
        public static string CREATE_UPDATE_TEXT2 {
            get {
                return ResourceManager.GetString("CREATE_UPDATE_TEXT2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Create Updater.
        /// </summary>
        public static string CREATE_UPDATER_TITLE {
            get {
                return ResourceManager.GetString("CREATE_UPDATER_TITLE", resourceCulture);
            }
        }
    }
}
