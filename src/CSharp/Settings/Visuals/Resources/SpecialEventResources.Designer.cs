#pragma warning disable 1591

namespace UnifiedTranslation.Resources {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class SpecialEventResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SpecialEventResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UnifiedTranslation.Resources.SpecialEventResources", typeof(SpecialEventResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Zalrevel_Event_Special_ParameterLimits {
            get {
                return ResourceManager.GetString("Zalrevel.Event.Special.ParameterLimits", resourceCulture);
            }
        }
        
        internal static string Zalrevel_Event_Special_TestGenericExpression {
            get {
                return ResourceManager.GetString("Zalrevel.Event.Special.TestGenericExpression", resourceCulture);
            }
        }
        
        internal static string Zalrevel_Event_Special_TestUserDefinedVariable {
            get {
                return ResourceManager.GetString("Zalrevel.Event.Special.TestUserDefinedVariable", resourceCulture);
            }
        }
        
        internal static string Zalrevel_Event_Special_TimeInHandler {
            get {
                return ResourceManager.GetString("Zalrevel.Event.Special.TimeInHandler", resourceCulture);
            }
        }
        
        internal static string Zalrevel_Event_Special_TimeInPhase {
            get {
                return ResourceManager.GetString("Zalrevel.Event.Special.TimeInPhase", resourceCulture);
            }
        }
        
        internal static string Zalrevel_Event_Special_TimeInScenario {
            get {
                return ResourceManager.GetString("Zalrevel.Event.Special.TimeInScenario", resourceCulture);
            }
        }
        
        internal static string Zalrevel_Event_Special_TimeInState {
            get {
                return ResourceManager.GetString("Zalrevel.Event.Special.TimeInState", resourceCulture);
            }
        }
        
        internal static string Zalrevel_Event_Special_Timer {
            get {
                return ResourceManager.GetString("Zalrevel.Event.Special.Timer", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
