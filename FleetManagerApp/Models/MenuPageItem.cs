/*
 * Plain data holder pairing a title with a target Type and a Xamarin.Forms Command.
 */
using System;
using Xamarin.Forms;
namespace FleetManagerApp.Models
{
	public class MenuPageItem
	{
		public string Title { set; get; }
		public Type TargetType { set; get; }
		public Command Command { set; get; }
	}
}
