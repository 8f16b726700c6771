namespace Launcher.Properties {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class UserMessages_de_DE {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UserMessages_de_DE() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Launcher.Properties.UserMessages_de-DE", typeof(UserMessages_de_DE).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcensuchvorgänge, die diese stark typisierte Ressourcenklasse verwenden.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Create Updater: Fehler ähnelt.
        /// </summary>
        public static string CREATE_ERROR_HEADER {
            get {
                return ResourceManager.GetString("CREATE_ERROR_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Create-Installation konnte nicht gefunden werden. Bitte laden Sie über Play/Jeu.exe und das Einrichtungsprogramm Create erneut.. ähnelt.
        /// </summary>
        public static string CREATE_ERROR1 {
            get {
                return ResourceManager.GetString("CREATE_ERROR1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create Updater muss im Verzeichnis [{0}] ausgeführt werden.. ähnelt.
        /// </summary>
        public static string CREATE_ERROR2 {
            get {
                return ResourceManager.GetString("CREATE_ERROR2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Prüfung nach Updates ist ein schwerwiegender Fehler aufgetreten [{0}]. Create Updater wird jetzt beendet.. ähnelt.
        /// </summary>
        public static string CREATE_ERROR3 {
            get {
                return ResourceManager.GetString("CREATE_ERROR3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create konnte nicht gestartet werden [{0}]. Überprüfen Sie die Create-Installation und starten Sie sie erneut.. ähnelt.
        /// </summary>
        public static string CREATE_ERROR4 {
            get {
                return ResourceManager.GetString("CREATE_ERROR4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiedergeben. ähnelt.
        /// </summary>
        public static string CREATE_PLAY_BUTTON {
            get {
                return ResourceManager.GetString("CREATE_PLAY_BUTTON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbunden mit der FESL-Datenbank. Suche nach Updates... ähnelt.
        /// </summary>
        public static string CREATE_PROGRESS1 {
            get {
                return ResourceManager.GetString("CREATE_PROGRESS1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es sind Updates verfügbar... ähnelt.
        /// </summary>
        public static string CREATE_PROGRESS2 {
            get {
                return ResourceManager.GetString("CREATE_PROGRESS2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Suche nach Updates ist abgeschlossen.. ähnelt.
        /// </summary>
        public static string CREATE_PROGRESS3 {
            get {
                return ResourceManager.GetString("CREATE_PROGRESS3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die aktuelle Create-Version ist [{0}].
        ///Klicken Sie auf &quot;Ja&quot;, um die aktuellste Version von Create herunterzuladen.. ähnelt.
        /// </summary>
        public static string CREATE_UPDATE_TEXT1 {
            get {
                return ResourceManager.GetString("CREATE_UPDATE_TEXT1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die aktuelle Create-Version ist [{0}].
        ///Klicken Sie auf &quot;Nein&quot;, um Create mit der aktuellen Version zu starten.. ähnelt.
        /// </summary>
        public static string CREATE_UPDATE_TEXT2 {
            get {
                return ResourceManager.GetString("CREATE_UPDATE_TEXT2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create Updater ähnelt.
        /// </summary>
        public static string CREATE_UPDATER_TITLE {
            get {
                return ResourceManager.GetString("CREATE_UPDATER_TITLE", resourceCulture);
            }
        }
    }
}
