namespace MITEVEX.LANNERO.ScaleIntegration.ScaleClient.Globalization.Resources.Strings {
    /// <summary>
    ///   A strongly-typed resource class for the messages of the scale control window
    ///   (ScaleClientResources.resx). Strings holding {0} take Environment.NewLine.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ScaleClientResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal ScaleClientResources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MITEVEX.LANNERO.ScaleIntegration.ScaleClient.Globalization.Resources.Strings.ScaleClientResources", typeof(ScaleClientResources).Assembly);
                }
                return resourceMan;
            }
        }
        
        public static string CannotEndJobMixInProgressMessage {
            get {
                return ResourceManager.GetString("CannotEndJobMixInProgressMessage");
            }
        }
        
        public static string ClosingScaleConnectionMessage {
            get {
                return ResourceManager.GetString("ClosingScaleConnectionMessage");
            }
        }
        
        public static string ConfiguringScaleMessage {
            get {
                return ResourceManager.GetString("ConfiguringScaleMessage");
            }
        }
        
        public static string ContactCustomerSupportMessage {
            get {
                return ResourceManager.GetString("ContactCustomerSupportMessage");
            }
        }
        
        public static string ErrorInScaleResponseMessage {
            get {
                return ResourceManager.GetString("ErrorInScaleResponseMessage");
            }
        }
        
        public static string ErrorInStartingScaleMessage {
            get {
                return ResourceManager.GetString("ErrorInStartingScaleMessage");
            }
        }
        
        public static string ErrorWhileConfiguringScaleMessage {
            get {
                return ResourceManager.GetString("ErrorWhileConfiguringScaleMessage");
            }
        }
        
        public static string NoFormulasInQueueMessage {
            get {
                return ResourceManager.GetString("NoFormulasInQueueMessage");
            }
        }
        
        public static string PleaseEndJobMessage {
            get {
                return ResourceManager.GetString("PleaseEndJobMessage");
            }
        }
        
        public static string PleaseWaitMessage {
            get {
                return ResourceManager.GetString("PleaseWaitMessage");
            }
        }
        
        public static string RefreshScaleQueueMessage {
            get {
                return ResourceManager.GetString("RefreshScaleQueueMessage");
            }
        }
        
        public static string ScaleInProgressMessage {
            get {
                return ResourceManager.GetString("ScaleInProgressMessage");
            }
        }
        
        public static string ScaleNotFoundMessage {
            get {
                return ResourceManager.GetString("ScaleNotFoundMessage");
            }
        }
        
        public static string ScaleNotRespondingMessage {
            get {
                return ResourceManager.GetString("ScaleNotRespondingMessage");
            }
        }
        
        public static string ScaleNotSetToGramsMessage {
            get {
                return ResourceManager.GetString("ScaleNotSetToGramsMessage");
            }
        }
        
        public static string ScaleTimedOutTryingToZeroScaleMessage {
            get {
                return ResourceManager.GetString("ScaleTimedOutTryingToZeroScaleMessage");
            }
        }
        
        public static string UnableToRetrieveMixQueueMessage {
            get {
                return ResourceManager.GetString("UnableToRetrieveMixQueueMessage");
            }
        }
        
        public static string UnableToRetrieveScalePreferencesMessage {
            get {
                return ResourceManager.GetString("UnableToRetrieveScalePreferencesMessage");
            }
        }
        
        public static string UnableToSaveUnpostedMixResultsMessage {
            get {
                return ResourceManager.GetString("UnableToSaveUnpostedMixResultsMessage");
            }
        }
        
        public static string UnableToSetLogFilesPathMessage {
            get {
                return ResourceManager.GetString("UnableToSetLogFilesPathMessage");
            }
        }
        
        public static string UnknownErrorOccuredMessage {
            get {
                return ResourceManager.GetString("UnknownErrorOccuredMessage");
            }
        }
    }
}
