using Xamarin.Forms;
using System;

namespace FleetManagerApp.Effects
{
    /// <summary>
    /// Resolves to the effect registered under "LabelUnderlineNamespace", which the platform
    /// projects must use in their ResolutionGroupName and export.
    /// </summary>
    public class LabelUnderlineEffect : RoutingEffect
    {
        public const string EffectNamespace = "LabelUnderlineNamespace";

        public LabelUnderlineEffect()
            : base(String.Format("{0}", EffectNamespace))
        {
        }
    }
}
