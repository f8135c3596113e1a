/*
 * Builds two lookup lists for selection screens from enum values, one of UI languages and one of
 * member-state codes, each entry carrying a display title, its enum value and a flag image file
 * name. Each image name is built by formatting an enum value into "flag_{0}.png"; formatting an
 * enum with no format string writes the member name, so MemberStateCodeEnum.CZ becomes
 * "flag_CZ.png". The two methods share no state and each call builds a new collection, so they can
 * be called in any order and as often as needed.
 */
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using FleetManagerApp.Extensions;
using System.Collections.ObjectModel;
using System.Globalization;

namespace FleetManagerApp.Models
{
    /// <summary>
    /// Static holder with no fields, so nothing is cached between calls; each caller gets its own
    /// freshly filled collection and cannot see another caller's edits.
    /// </summary>
    public static class MemberStateList
    {
        /// <summary>
        /// Returns one LanguageModel per supported UI language, 27 in all, in the order they are
        /// added below, which is the order a bound list shows them. Titles come from GetDescription
        /// on the LanguagesEnum value, while the flag name comes from a member-state code or, in
        /// two cases, a literal. Each call constructs 27 new CultureInfo objects, and a name the
        /// runtime does not recognise throws CultureNotFoundException, so the whole call fails and
        /// no partial list is returned.
        /// </summary>
        public static ObservableCollection<LanguageModel> GetLangs()
        {
            // ObservableCollection raises change notifications, so a view bound to the returned
            // object updates if the caller later adds, removes or reorders entries.
            var list = new ObservableCollection<LanguageModel>();

            // Every entry follows one pattern: Title from the language's description, LangCode as
            // the enum value, Image from a flag code, and Culture from a language code. Here the
            // flag comes from MemberStateCodeEnum.BY, giving "flag_BY.png", and the culture name
            // "be" is a language code, which need not match either enum name.
            list.Add(new LanguageModel { Title = LanguagesEnum.BY.GetDescription(), LangCode = LanguagesEnum.BY, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.BY), Culture = new CultureInfo("be") });
            list.Add(new LanguageModel { Title = LanguagesEnum.BG.GetDescription(), LangCode = LanguagesEnum.BG, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.BG), Culture = new CultureInfo("bg") });
            list.Add(new LanguageModel { Title = LanguagesEnum.CZ.GetDescription(), LangCode = LanguagesEnum.CZ, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.CZ), Culture = new CultureInfo("cs") });
            // The language value is DE but the flag is taken from the member-state code D, so the
            // image is "flag_D.png", the same file GetList uses for D, not "flag_DE.png".
            list.Add(new LanguageModel { Title = LanguagesEnum.DE.GetDescription(), LangCode = LanguagesEnum.DE, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.D), Culture = new CultureInfo("de") });
            list.Add(new LanguageModel { Title = LanguagesEnum.DK.GetDescription(), LangCode = LanguagesEnum.DK, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.DK), Culture = new CultureInfo("da") });
            list.Add(new LanguageModel { Title = LanguagesEnum.GR.GetDescription(), LangCode = LanguagesEnum.GR, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.GR), Culture = new CultureInfo("el") });
            // The flag name is a literal here, so the image is "flag_UK.png" regardless of any
            // enum, and renaming a MemberStateCodeEnum member will not change it. The culture is
            // "en", the neutral English culture.
            list.Add(new LanguageModel { Title = LanguagesEnum.GB.GetDescription(), LangCode = LanguagesEnum.GB, Image = string.Format("flag_{0}.png", "UK"), Culture = new CultureInfo("en") });
            list.Add(new LanguageModel { Title = LanguagesEnum.ES.GetDescription(), LangCode = LanguagesEnum.ES, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.E), Culture = new CultureInfo("es") });
            list.Add(new LanguageModel { Title = LanguagesEnum.EE.GetDescription(), LangCode = LanguagesEnum.EE, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.EST), Culture = new CultureInfo("et") });
            list.Add(new LanguageModel { Title = LanguagesEnum.FI.GetDescription(), LangCode = LanguagesEnum.FI, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.FIN), Culture = new CultureInfo("fi") });
            list.Add(new LanguageModel { Title = LanguagesEnum.FR.GetDescription(), LangCode = LanguagesEnum.FR, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.F), Culture = new CultureInfo("fr") });
            list.Add(new LanguageModel { Title = LanguagesEnum.HR.GetDescription(), LangCode = LanguagesEnum.HR, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.HR), Culture = new CultureInfo("hr") });
            list.Add(new LanguageModel { Title = LanguagesEnum.HU.GetDescription(), LangCode = LanguagesEnum.HU, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.H), Culture = new CultureInfo("hu") });
            list.Add(new LanguageModel { Title = LanguagesEnum.IT.GetDescription(), LangCode = LanguagesEnum.IT, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.I), Culture = new CultureInfo("it") });
            // This entry formats LanguagesEnum.LV instead of a MemberStateCodeEnum value. Both
            // members are named LV, so the result is "flag_LV.png", the same text GetList produces
            // for MemberStateCodeEnum.LV. Renaming either member would change only the list whose
            // member was renamed.
            list.Add(new LanguageModel { Title = LanguagesEnum.LV.GetDescription(), LangCode = LanguagesEnum.LV, Image = string.Format("flag_{0}.png", LanguagesEnum.LV), Culture = new CultureInfo("lv") });
            // "nb" is the code for Norwegian Bokmål, while the flag comes from the member-state
            // code N, giving "flag_N.png". As elsewhere, the culture name is an ISO 639 language
            // code and is chosen independently of both enum names.
            list.Add(new LanguageModel { Title = LanguagesEnum.NO.GetDescription(), LangCode = LanguagesEnum.NO, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.N), Culture = new CultureInfo("nb") });
            list.Add(new LanguageModel { Title = LanguagesEnum.NL.GetDescription(), LangCode = LanguagesEnum.NL, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.NL), Culture = new CultureInfo("nl") });
            list.Add(new LanguageModel { Title = LanguagesEnum.PL.GetDescription(), LangCode = LanguagesEnum.PL, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.PL), Culture = new CultureInfo("pl") });
            list.Add(new LanguageModel { Title = LanguagesEnum.PT.GetDescription(), LangCode = LanguagesEnum.PT, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.P), Culture = new CultureInfo("pt") });
            list.Add(new LanguageModel { Title = LanguagesEnum.RO.GetDescription(), LangCode = LanguagesEnum.RO, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.RO), Culture = new CultureInfo("ro") });
            list.Add(new LanguageModel { Title = LanguagesEnum.RU.GetDescription(), LangCode = LanguagesEnum.RU, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.RUS), Culture = new CultureInfo("ru") });
            list.Add(new LanguageModel { Title = LanguagesEnum.SK.GetDescription(), LangCode = LanguagesEnum.SK, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.SK), Culture = new CultureInfo("sk") });
            list.Add(new LanguageModel { Title = LanguagesEnum.SL.GetDescription(), LangCode = LanguagesEnum.SL, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.SLO), Culture = new CultureInfo("sl") });
            // The flag name is the literal "SRB", giving "flag_SRB.png". GetList has no SRB
            // member-state entry, so this is the only place that image name is produced. The
            // culture "sr" is the neutral Serbian culture.
            list.Add(new LanguageModel { Title = LanguagesEnum.SP.GetDescription(), LangCode = LanguagesEnum.SP, Image = string.Format("flag_{0}.png", "SRB"), Culture = new CultureInfo("sr") });
            list.Add(new LanguageModel { Title = LanguagesEnum.SE.GetDescription(), LangCode = LanguagesEnum.SE, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.S), Culture = new CultureInfo("sv") });
            list.Add(new LanguageModel { Title = LanguagesEnum.TR.GetDescription(), LangCode = LanguagesEnum.TR, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.TR), Culture = new CultureInfo("tr") });
            // The culture code "uk" is Ukrainian, while the language and flag use UA, giving
            // "flag_UA.png". Do not confuse it with the "UK" literal used for the English flag.
            list.Add(new LanguageModel { Title = LanguagesEnum.UA.GetDescription(), LangCode = LanguagesEnum.UA, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.UA), Culture = new CultureInfo("uk") });

            // The caller owns the returned collection; nothing here keeps a reference to it.
            return list;
        }

        /// <summary>
        /// Returns one MemberStateModel per MemberStateCodeEnum value listed below, 53 in all.
        /// Unlike GetLangs, every entry uses the same code for Title, StateCode and Image, so each
        /// image name is exactly "flag_" plus the member name plus ".png", and there is no Culture.
        /// A member added to the enum does not appear until a line is added here.
        /// </summary>
        public static ObservableCollection<MemberStateModel> GetList()
        {
            // A new collection per call, so a caller that filters or reorders its copy does not
            // affect lists held by other screens.
            var list = new ObservableCollection<MemberStateModel>();

            // Example: MemberStateCodeEnum.A formats as "A", so Image is "flag_A.png" and Title is
            // whatever GetDescription returns for A. The matching image file must exist under that
            // exact name, since the name is derived and never checked here.
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.A.GetDescription(), StateCode = MemberStateCodeEnum.A, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.A) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.AL.GetDescription(), StateCode = MemberStateCodeEnum.AL, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.AL) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.AND.GetDescription(), StateCode = MemberStateCodeEnum.AND, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.AND) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.ARM.GetDescription(), StateCode = MemberStateCodeEnum.ARM, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.ARM) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.AZ.GetDescription(), StateCode = MemberStateCodeEnum.AZ, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.AZ) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.B.GetDescription(), StateCode = MemberStateCodeEnum.B, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.B) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.BG.GetDescription(), StateCode = MemberStateCodeEnum.BG, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.BG) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.BIH.GetDescription(), StateCode = MemberStateCodeEnum.BIH, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.BIH) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.BY.GetDescription(), StateCode = MemberStateCodeEnum.BY, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.BY) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.CH.GetDescription(), StateCode = MemberStateCodeEnum.CH, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.CH) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.CY.GetDescription(), StateCode = MemberStateCodeEnum.CY, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.CY) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.CZ.GetDescription(), StateCode = MemberStateCodeEnum.CZ, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.CZ) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.D.GetDescription(), StateCode = MemberStateCodeEnum.D, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.D) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.DK.GetDescription(), StateCode = MemberStateCodeEnum.DK, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.DK) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.E.GetDescription(), StateCode = MemberStateCodeEnum.E, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.E) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.EC.GetDescription(), StateCode = MemberStateCodeEnum.EC, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.EC) });
            // EMPTY is added like any real code, so it appears as a selectable entry with its own
            // description and the image name "flag_EMPTY.png".
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.EMPTY.GetDescription(), StateCode = MemberStateCodeEnum.EMPTY, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.EMPTY) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.EST.GetDescription(), StateCode = MemberStateCodeEnum.EST, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.EST) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.EUR.GetDescription(), StateCode = MemberStateCodeEnum.EUR, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.EUR) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.F.GetDescription(), StateCode = MemberStateCodeEnum.F, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.F) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.FIN.GetDescription(), StateCode = MemberStateCodeEnum.FIN, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.FIN) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.FL.GetDescription(), StateCode = MemberStateCodeEnum.FL, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.FL) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.GE.GetDescription(), StateCode = MemberStateCodeEnum.GE, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.GE) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.GR.GetDescription(), StateCode = MemberStateCodeEnum.GR, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.GR) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.H.GetDescription(), StateCode = MemberStateCodeEnum.H, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.H) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.HR.GetDescription(), StateCode = MemberStateCodeEnum.HR, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.HR) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.I.GetDescription(), StateCode = MemberStateCodeEnum.I, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.I) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.IRL.GetDescription(), StateCode = MemberStateCodeEnum.IRL, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.IRL) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.IS.GetDescription(), StateCode = MemberStateCodeEnum.IS, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.IS) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.KZ.GetDescription(), StateCode = MemberStateCodeEnum.KZ, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.KZ) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.L.GetDescription(), StateCode = MemberStateCodeEnum.L, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.L) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.LT.GetDescription(), StateCode = MemberStateCodeEnum.LT, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.LT) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.LV.GetDescription(), StateCode = MemberStateCodeEnum.LV, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.LV) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.M.GetDescription(), StateCode = MemberStateCodeEnum.M, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.M) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.MC.GetDescription(), StateCode = MemberStateCodeEnum.MC, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.MC) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.MD.GetDescription(), StateCode = MemberStateCodeEnum.MD, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.MD) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.MK.GetDescription(), StateCode = MemberStateCodeEnum.MK, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.MK) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.N.GetDescription(), StateCode = MemberStateCodeEnum.N, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.N) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.NL.GetDescription(), StateCode = MemberStateCodeEnum.NL, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.NL) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.P.GetDescription(), StateCode = MemberStateCodeEnum.P, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.P) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.PL.GetDescription(), StateCode = MemberStateCodeEnum.PL, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.PL) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.RO.GetDescription(), StateCode = MemberStateCodeEnum.RO, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.RO) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.RSM.GetDescription(), StateCode = MemberStateCodeEnum.RSM, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.RSM) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.RUS.GetDescription(), StateCode = MemberStateCodeEnum.RUS, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.RUS) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.S.GetDescription(), StateCode = MemberStateCodeEnum.S, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.S) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.SK.GetDescription(), StateCode = MemberStateCodeEnum.SK, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.SK) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.SLO.GetDescription(), StateCode = MemberStateCodeEnum.SLO, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.SLO) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.TJ.GetDescription(), StateCode = MemberStateCodeEnum.TJ, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.TJ) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.TM.GetDescription(), StateCode = MemberStateCodeEnum.TM, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.TM) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.TR.GetDescription(), StateCode = MemberStateCodeEnum.TR, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.TR) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.UA.GetDescription(), StateCode = MemberStateCodeEnum.UA, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.UA) });
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.V.GetDescription(), StateCode = MemberStateCodeEnum.V, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.V) });
            // Entries are added in alphabetical order of member name, from A through WLD. Anyone
            // adding a code should insert it at its alphabetical position to keep the displayed
            // order consistent, because nothing sorts the collection afterwards.
            list.Add(new MemberStateModel { Title = MemberStateCodeEnum.WLD.GetDescription(), StateCode = MemberStateCodeEnum.WLD, Image = string.Format("flag_{0}.png", MemberStateCodeEnum.WLD) });

            // As with GetLangs, the returned collection belongs to the caller and is rebuilt on
            // each call.
            return list;
        }
    }
}
