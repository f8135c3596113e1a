/*
 * One parameter entry with a title, permission flag, string value and two Type references; it
 * stores types, not instances.
 */
using System;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using FleetManagerApp.Enums;

namespace FleetManagerApp.Models
{
    public class ParameterConfigurationModel
    {
        public String Title { get; set; }
        public ParamPermissionsEnum Permissions { get; set; }
        public string Value { get; set; }
        public Type TypeOfCmd { get; set; }
        public Type TypeOfPage { get; set; }
	}
}
