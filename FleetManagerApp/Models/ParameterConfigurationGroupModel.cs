/*
 * A titled group that is itself a list of parameter models; ParamsList is a separate list, not the
 * group's own contents.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using FleetManagerApp.Enums;

namespace FleetManagerApp.Models
{
    public class ParameterConfigurationGroupModel : List<ParameterConfigurationModel>
    {
        public String Title { get; set; }
        public List<ParameterConfigurationModel> ParamsList { get; set; }
    }
}
