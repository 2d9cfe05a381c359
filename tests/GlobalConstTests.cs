/*
 * Checks GlobalConst's comma-separated model lists in three ways. Most tests pair one model that
 * must be a whole entry of a list with a neighbouring model that must not be. One test reads every
 * public static field by reflection to check its trailing-comma format. The last test checks that
 * composite lists contain their source lists as unbroken substrings. Holds decides membership by
 * exact entry, and InAndOut wraps one positive and one negative Holds check, so every pairwise
 * test goes through both helpers.
 */
using System;
using System.Reflection;
using Xunit;

namespace BRITETO.Printer
{
    public class GlobalConstTests
    {
        /// <summary>
        /// Splits on ',' and compares each piece with ordinal, case-sensitive equality, with no
        /// trimming. For "HD58,HD100," the pieces are "HD58", "HD100" and a trailing "". So "HD5"
        /// is not held, and neither is " HD58" with a leading space, though spaces inside an entry
        /// like "MAX 58" are kept.
        /// </summary>
        private static bool Holds(string list, string model)
        {
            return Array.IndexOf(list.Split(','), model) >= 0;
        }

        /// <summary>
        /// The assertion messages name the model at fault, because a failing Assert.True or
        /// Assert.False otherwise reports only the boolean.
        /// </summary>
        private static void InAndOut(string list, string model, string other)
        {
            Assert.True(Holds(list, model), model + " should be listed");
            Assert.False(Holds(list, other), other + " should not be listed");
        }

        [Fact]
        public void KnownModels()
        {
            // The negative model here only has to be missing from this list; other tests still use
            // it, so it need not be unknown.
            InAndOut(GlobalConst.AllPrinter, "MAX 58", "KM-100NET");
        }

        [Fact]
        public void PaperWidth()
        {
            InAndOut(GlobalConst.Use58mm, "MAX 58", "TP805");
            InAndOut(GlobalConst.IsbtnOnly80, "LTP04347", "MAX 58");
        }

        [Fact]
        public void CommandLanguageAndDriver()
        {
            InAndOut(GlobalConst.ESC_PrinterList, "KT312", "DP-24");
            InAndOut(GlobalConst.TSPL_PrinterList, "DL-886A", "KT312");
            InAndOut(GlobalConst.CPCL_PrinterList, "HM-T300", "HM-E200");
            // "HLP106S" is a substring of "HLP106S-E", so a raw string Contains would find it; the
            // split-and-compare in Holds is what makes this exclusion pass.
            InAndOut(GlobalConst.ZPL_PrinterList, "HLP106S-E", "HLP106S");
            InAndOut(GlobalConst.HaveTwoProtocol, "LPQ58", "HD58");
            InAndOut(GlobalConst.CheckProtocol, "LPQ58", "LPQ118");
            // The two spellings differ only by a hyphen and count as different entries.
            InAndOut(GlobalConst.StarProtocol, "MPTEII", "MPT-II");
            InAndOut(GlobalConst.UseSeagullDriver, "DL-888C", "KT312");
        }

        [Fact]
        public void FirmwareDownload()
        {
            InAndOut(GlobalConst.DFU_Command, "UNTP18", "FFSPB000");
            InAndOut(GlobalConst.DFU_Command_NoCall, "MPD2", "MLP2");
            InAndOut(GlobalConst.DFU_HT100Mode, "HT100", "HD2000");
            InAndOut(GlobalConst.DFU_YModem, "KT312", "MPT725");
            InAndOut(GlobalConst.DFU_YModemUSB, "PM251", "PT72A");
            InAndOut(GlobalConst.DFU_YModemCOM, "PM381", "PT72A");
            InAndOut(GlobalConst.DFU_MPT725, "MPT725", "PT723C");
            InAndOut(GlobalConst.TSC_DFU_Command, "HT300", "KT312");
            InAndOut(GlobalConst.DFUPacketSize512, "KT312", "K144HS0");
            InAndOut(GlobalConst.OnePackegIs1024, "AR5C", "KT312");
            InAndOut(GlobalConst.PPTII_ADownloadWebPageDelay, "SATMR2", "KT312");
            InAndOut(GlobalConst.PPTII_ADownloadFontsDelay, "FFSPB000", "K144HS0");
        }

        [Fact]
        public void ParameterSettingPage()
        {
            InAndOut(GlobalConst.TP80_ParameterSetting, "UNTP18", "KT312");
            InAndOut(GlobalConst.TP80CC_ParameterSetting, "TP801", "TP805");
            InAndOut(GlobalConst.HLP106B_ParameterSetting, "KM-100NET", "KM-100HD");
            InAndOut(GlobalConst.HT_ParameterSetting, "KM-100HD", "HD100");
            InAndOut(GlobalConst.HD100_ParameterSetting, "HD100", "HT100");
            InAndOut(GlobalConst.LPG4_ParameterSetting, "S2", "BEST G42D");
            // As with the HLP106S pair, "G42D" sits inside the entry "BEST G42D" but is not an
            // entry of its own.
            InAndOut(GlobalConst.LPG4_NoEthernet_ParameterSetting, "BEST G42D", "G42D");
            InAndOut(GlobalConst.R42_ParameterSetting, "R42", "N41");
            InAndOut(GlobalConst.N41_ParameterSetting, "N41", "R42");
            InAndOut(GlobalConst.DL_581_ParameterSetting, "DL-581P", "DL-801P");
            InAndOut(GlobalConst.EII_ParameterSetting, "MPTEII", "SM-L300");
            InAndOut(GlobalConst.SM_L300_ParameterSetting, "SM-L300", "SM-L200");
            // Only an exclusion is asserted for this list, so it passes even when the list is
            // empty.
            Assert.False(Holds(GlobalConst.HD_ParameterSetting, "HD58"));
        }

        [Fact]
        public void ToolFunctions()
        {
            InAndOut(GlobalConst.IsbtnParameterSetting, "MPD2", "KT312");
            InAndOut(GlobalConst.NIsbtnDFU, "DL-801P", "DL-886A");
            InAndOut(GlobalConst.NIsbtnCodePageTest, "TP80B", "RIPACPRINT");
            InAndOut(GlobalConst.IsbtnHalfCutTest, "TP809", "KT312");
            InAndOut(GlobalConst.IsbtnFullCutTest, "KT312", "PT723C");
            InAndOut(GlobalConst.Isbtn2DCodeTest, "PAT-120", "PT72A");
            InAndOut(GlobalConst.NIsbtnHardwareInfo, "S2", "K144HS0");
            InAndOut(GlobalConst.IsbtnSetManufactureID, "SM-L300", "MPT-II");
            InAndOut(GlobalConst.IsbtnSetSecretKey, "L-2", "LPQ118");
            InAndOut(GlobalConst.IsbtnU, "LPQ118", "MPD2");
            InAndOut(GlobalConst.HLP_NIsbtnStartLearn, "HY58", "HY118");
            InAndOut(GlobalConst.HLP_IsbtnBlockPrint, "KM-118S", "KM-108");
            InAndOut(GlobalConst.OIsbtnBlockPrint, "LP58B", "MPD2");
            InAndOut(GlobalConst.NIsbtnBlockPrint, "MPD2", "LP58B");
            InAndOut(GlobalConst.ibCDP, "G42S", "G42");
            InAndOut(GlobalConst.c3, "MAX 58", "TP582");
            InAndOut(GlobalConst.LockPrinterName, "PT723C", "K144HS0");
            InAndOut(GlobalConst.TSC_GetVersion_Command, "LPQ118", "KT312");
        }

        [Fact]
        public void HardwareTraits()
        {
            InAndOut(GlobalConst.HaveCuter, "KT312", "PPD3");
            InAndOut(GlobalConst.HaveRibbon, "JT888", "HY58");
            InAndOut(GlobalConst.DPI300, "KM-118S", "KM-118");
            InAndOut(GlobalConst.MPT725CutCMD, "MPT725", "PT723C");
            InAndOut(GlobalConst.CutCMD_TP808, "TP808", "TP809");
            InAndOut(GlobalConst.CutCMD_MPT725, "PT723C", "K144HS0");
            InAndOut(GlobalConst.CutCMD_K144HSO, "K144HS0", "KT312");
            InAndOut(GlobalConst.LPG4_OnlyUSB, "KM-118", "KM-108");
            InAndOut(GlobalConst.LPG4_NoEthernet, "Q56C", "G42");
            InAndOut(GlobalConst.LPG4_NoHot, "DL-888E", "DL-888C");
            InAndOut(GlobalConst.DownOpenStatus, "LP58B", "LPQ118");
            InAndOut(GlobalConst.NIsAutoReturnStatus, "MAX 58", "KT312");
            InAndOut(GlobalConst.MPT_III_Status, "MPT-III", "MPTEII");
            InAndOut(GlobalConst.VersionLength4, "LPQ118", "HY118");
            InAndOut(GlobalConst.IPS3, "Q21", "Q41");
            InAndOut(GlobalConst.IPS4, "HT300", "R42");
            InAndOut(GlobalConst.IPS5, "R42", "D21");
            InAndOut(GlobalConst.IPS7, "R42D", "N41");
            InAndOut(GlobalConst.LPT_Read_Support_Series, "MAX 58", "HT300");
            InAndOut(GlobalConst.NoABICOMP, "MPT725", "KT312");
        }

        [Fact]
        public void SeriesGroups()
        {
            // These two lines check complementary membership: TP805L is in the first list but not
            // the second, and TP805 is the reverse.
            InAndOut(GlobalConst.TP805L_Serial, "TP805L", "TP805");
            InAndOut(GlobalConst.TP_Serial_No805L, "TP805", "TP805L");
            InAndOut(GlobalConst.TP808_Serial, "TP808", "TP809");
            InAndOut(GlobalConst.TP809_Serial, "BP-125", "TP808");
            InAndOut(GlobalConst.LPQ_Serial, "DP-34", "LPQ118");
            // Ordinal comparison means non-ASCII entries must match code unit for code unit, with
            // the same characters and normalization as the source text.
            InAndOut(GlobalConst.HLP106_Serial, "京麦S2", "KM-100HD");
            InAndOut(GlobalConst.HLP106B_Serial, "KM-100HD", "SP2430");
            InAndOut(GlobalConst.PPTII_Serial, "PPTII-A(ETH)", "MPT-II");
            InAndOut(GlobalConst.PPTII_A_Series, "PPTII-A", "KT312");
            InAndOut(GlobalConst.MPT8_Serial, "M-8", "MPT-II");
            InAndOut(GlobalConst.HLP_SmallLabel, "S2", "KM-300S");
            InAndOut(GlobalConst.Eltevio_POS, "DL-801P", "DL-886A");
            InAndOut(GlobalConst.EltevioPrinter, "DL-820T", "DL-801P");
            InAndOut(GlobalConst.PAT_POS, "PAT-120", "PT72A");
            InAndOut(GlobalConst.AnQing, "PM381", "PM271");
            InAndOut(GlobalConst.C11, "TP582", "DL-581P");
            InAndOut(GlobalConst.SM_S, "PT483CB1", "PT723C");
            InAndOut(GlobalConst.PSHLP106, "KM-100NET", "KM-118");
        }

        [Fact]
        public void EveryListIsEmptyOrEndsWithAComma()
        {
            // Every public static field is treated as a list. GetValue(null) works because the
            // fields are static; a non-string field would make the cast throw, and a null value
            // would fail at EndsWith.
            foreach (FieldInfo field in typeof(GlobalConst).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                string list = (string)field.GetValue(null);
                // The trailing comma is what lets lists be joined by plain concatenation: "A," +
                // "B," gives "A,B,", whereas "A" + "B," would give "AB," and merge two entries.
                // The field name is passed as the message to identify which list broke the rule.
                Assert.True(list == "" || list.EndsWith(","), field.Name);
            }
        }

        [Fact]
        public void ListsBuiltFromOtherListsHoldTheirSources()
        {
            // Assert.Contains(string, string) is a substring test on the second argument. The
            // three sources must therefore appear back to back, in this order, inside the
            // composite; entries may surround them but not sit between them.
            Assert.Contains(string.Concat(GlobalConst.TP80_ParameterSetting, GlobalConst.Eltevio_POS, GlobalConst.SM_S), GlobalConst.IsbtnParameterSetting);
            Assert.Contains(GlobalConst.LPQ_Serial, GlobalConst.HLP_NIsbtnStartLearn);
            Assert.Contains(GlobalConst.LPQ_Serial, GlobalConst.IsbtnSetSecretKey);
            Assert.Contains(GlobalConst.LPQ_Serial, GlobalConst.IsbtnU);
            Assert.Contains(GlobalConst.Eltevio_POS, GlobalConst.NIsbtnDFU);
            Assert.Contains(GlobalConst.Eltevio_POS, GlobalConst.NIsbtnCodePageTest);
            Assert.Contains(GlobalConst.TP809_Serial, GlobalConst.IsbtnHalfCutTest);
            Assert.Contains(GlobalConst.TP809_Serial, GlobalConst.IsbtnFullCutTest);
            // The TP808 series must come directly before the no-805L TP series in the composite;
            // swapping their order in GlobalConst would fail this line.
            Assert.Contains(string.Concat(GlobalConst.TP808_Serial, GlobalConst.TP_Serial_No805L), GlobalConst.Isbtn2DCodeTest);
            Assert.Contains(GlobalConst.HLP106_Serial, GlobalConst.NIsbtnHardwareInfo);
            Assert.Contains(GlobalConst.StarProtocol, GlobalConst.IsbtnSetManufactureID);
            // Besides its use here, TP_Serial is checked only through TP_Serial_No805L above; this
            // line ties it, followed by LPQ_Serial, into the firmware command list.
            Assert.Contains(string.Concat(GlobalConst.TP_Serial, GlobalConst.LPQ_Serial), GlobalConst.DFU_Command);
            // IsGDS appears only here, so its one checked property is that its full text occurs
            // inside DFU_HT100Mode.
            Assert.Contains(GlobalConst.IsGDS, GlobalConst.DFU_HT100Mode);
        }
    }
}
