/*
 * Data for a configuration item that can nest: ChildItems holds more items of the same type and
 * stays null unless set, while OnClickListener is a callback that receives a ParamConfiguration.
 */
using System;
using System.Collections.Generic;
namespace FleetManagerApp.Models
{
    public class ParamConfiguration
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string SelectedStateIcon { get; set; }
        public string DeselectedStateIcon { get; set; }
        public bool IsSelected { get; set; }
        public List<ParamConfiguration> ChildItems { get; set; }
        public Action<ParamConfiguration> OnClickListener { get; set; }
        public Type TypeOfPage { get; set; }
    }
}
