#pragma warning disable 1591

namespace UnifiedTranslation.Resources {
    internal partial class PatientResources {
        
        internal static string SpeLearnObj_2009_05_27_14_11_03 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-05-27-14-11-03", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_05_27_14_12_42 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-05-27-14-12-42", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_05_27_14_14_07 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-05-27-14-14-07", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_05_27_14_15_31 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-05-27-14-15-31", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_05_27_14_16_47 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-05-27-14-16-47", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_05_27_14_20_00 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-05-27-14-20-00", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_05_27_14_24_41 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-05-27-14-24-41", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_05_27_14_27_38 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-05-27-14-27-38", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_05_27_14_29_01 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-05-27-14-29-01", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_05_27_14_30_32 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-05-27-14-30-32", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_05_27_14_31_54 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-05-27-14-31-54", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_05_27_14_33_04 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-05-27-14-33-04", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_05_27_14_35_03 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-05-27-14-35-03", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_05_27_14_36_15 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-05-27-14-36-15", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_05_27_14_37_23 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-05-27-14-37-23", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_05_27_14_38_40 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-05-27-14-38-40", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_05_27_14_40_04 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-05-27-14-40-04", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_05_27_14_41_36 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-05-27-14-41-36", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_06_04_21_31_48 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-06-04-21-31-48", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_06_04_21_38_06 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-06-04-21-38-06", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_06_04_21_42_38 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-06-04-21-42-38", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_06_05_14_30_42 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-06-05-14-30-42", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_06_05_14_56_52 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-06-05-14-56-52", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_06_05_15_03_32 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-06-05-15-03-32", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_06_07_20_33_47 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-06-07-20-33-47", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_06_07_20_42_12 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-06-07-20-42-12", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_06_07_20_51_59 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-06-07-20-51-59", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_06_07_21_00_10 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-06-07-21-00-10", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_07_16_14_27_44 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-07-16-14-27-44", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_07_16_14_31_23 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-07-16-14-31-23", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_07_16_15_20_52 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-07-16-15-20-52", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_07_16_15_42_18 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-07-16-15-42-18", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_08_02_19_54_21 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-08-02-19-54-21", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_08_02_19_59_59 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-08-02-19-59-59", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_08_04_15_39_20 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-08-04-15-39-20", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_08_04_15_47_00 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-08-04-15-47-00", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_08_04_16_01_18 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-08-04-16-01-18", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_08_04_16_05_26 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-08-04-16-05-26", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_08_04_16_12_53 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-08-04-16-12-53", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_08_04_16_19_23 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-08-04-16-19-23", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_16_06_05 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-16-06-05", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_16_09_50 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-16-09-50", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_16_34_31 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-16-34-31", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_16_43_56 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-16-43-56", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_16_45_13 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-16-45-13", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_16_46_29 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-16-46-29", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_16_51_45 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-16-51-45", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_16_52_42 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-16-52-42", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_16_54_13 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-16-54-13", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_16_55_37 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-16-55-37", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_16_58_06 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-16-58-06", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_16_59_06 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-16-59-06", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_17_01_42 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-17-01-42", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_17_02_47 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-17-02-47", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_17_04_41 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-17-04-41", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_17_05_37 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-17-05-37", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_17_06_25 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-17-06-25", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_17_08_23 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-17-08-23", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_17_08_49 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-17-08-49", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_17_10_12 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-17-10-12", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_18_10_45 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-18-10-45", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_18_51_12 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-18-51-12", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_22_03_45 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-22-03-45", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_22_05_58 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-22-05-58", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_22_09_28 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-22-09-28", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_22_11_23 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-22-11-23", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_22_15_07 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-22-15-07", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_22_16_54 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-22-16-54", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_22_20_01 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-22-20-01", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_22_21_49 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-22-21-49", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_22_27_22 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-22-27-22", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_22_30_04 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-22-30-04", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_22_33_36 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-22-33-36", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_22_35_17 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-22-35-17", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_22_39_04 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-22-39-04", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_22_40_40 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-22-40-40", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_22_42_38 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-22-42-38", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_22_44_16 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-22-44-16", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_22_45_58 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-22-45-58", resourceCulture);
            }
        }
        
        internal static string SpeLearnObj_2009_09_07_22_47_41 {
            get {
                return ResourceManager.GetString("SpeLearnObj_2009-09-07-22-47-41", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
