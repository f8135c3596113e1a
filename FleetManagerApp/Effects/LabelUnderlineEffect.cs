using Xamarin.Forms;
using System;

namespace FleetManagerApp.Effects
{
    /// <summary>
    /// Resolves to the effect that the platform projects export as "LabelUnderlineEffect" under
    /// the ResolutionGroupName "LabelUnderlineNamespace".
    /// </summary>
    public class LabelUnderlineEffect : RoutingEffect
    {
        public const string EffectNamespace = "LabelUnderlineNamespace";

        public LabelUnderlineEffect()
            : base(String.Format("{0}.{1}", EffectNamespace, nameof(LabelUnderlineEffect)))
        {
        }
    }
}
