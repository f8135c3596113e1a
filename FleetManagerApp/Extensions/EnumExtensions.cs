/*
 * Turns enum values into display text through EnumDescriptionAttribute: GetDescription returns the
 * attribute's fixed Text, while GetTranslation looks the attribute's ResourceKey up in AppResource
 * for the current culture. Both fall back to the member name and return an empty string for null.
 */
using System;
using System.Reflection;
using System.Globalization;
using Xamarin.Forms;
using FleetManagerApp.Interfaces;
using FleetManagerApp.Localization;
using FleetManagerApp.Attributes;
using FleetManagerApp.Tool;

namespace FleetManagerApp.Extensions
{
    public static class EnumExtensions
    {
        public static string GetDescription(this Enum value)
        {
            try
            {
                if (value == null)
                {
                    return string.Empty;
                }

                // A value with no named member, such as a cast number, finds no field, so the
                // attribute lookup throws and the catch logs it and falls back to the name.
                var name = value.GetType().GetRuntimeField(value.ToString());
                var attr = name.GetCustomAttribute(typeof(EnumDescriptionAttribute)) as EnumDescriptionAttribute;

                return attr == null ? value.ToString() : attr.Text;
            }
            catch (Exception ex)
            {
                LoggerSingleton.LoggerInstance.Error(ex.Message);
                return value.ToString();
            }
        }

        public static string GetTranslation(this Enum value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            string result = value.ToString();

            try
            {
                var name = value.GetType().GetRuntimeField(result);
                var attr = name.GetCustomAttribute(typeof(EnumDescriptionAttribute)) as EnumDescriptionAttribute;
                // The culture comes from the platform's ILocalize service on each call.
                CultureInfo culture = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();

                // A missing resource key yields null, which also falls back to the member name.
                return attr == null ? result : AppResource.ResourceManager.GetString(attr.ResourceKey, culture) ?? result;
            }
            catch (Exception ex)
            {
                LoggerSingleton.LoggerInstance.Error(string.Format("Cannot get translation from resource. Error: {0}", ex.Message));
                return result;
            }
        }
    }
}
