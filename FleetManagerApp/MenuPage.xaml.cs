/*
 * Turns a tap in the menu list into either a new detail page or a command; the item's target type
 * takes precedence over its command.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FleetManagerApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : MasterDetailPage
    {
        public MenuPage()
        {
            InitializeComponent();
            // The handler is attached only after InitializeComponent has created menuItemsPage.
            menuItemsPage.MenuList.ItemSelected += OnItemSelected;

        }

        void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as Models.MenuPageItem;
            // Clearing the selection lets the same item be tapped again. It re-raises ItemSelected
            // with a null item, which the check below ignores.
            menuItemsPage.MenuList.SelectedItem = null;
            if (item == null)
                return;

            if (item.TargetType != null)
            {
                // The target type needs a parameterless constructor and must derive from Page, or
                // this line throws.
                Detail = new NavigationPage((Page)Activator.CreateInstance(item.TargetType));
                IsPresented = false;
            }
            else if (item.Command != null)
            {
                item.Command.Execute(null);
            }

        }
    }
}
