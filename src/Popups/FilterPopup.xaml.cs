/*
 * Holds a list of filter choices, a chosen filter and a title, and lets the user confirm or
 * cancel. The page binds to itself when it appears. Confirming sends a message through
 * MessagingCenter from the current App, then closes all open popups. Cancelling only closes them.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using TaradodatApp.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaradodatApp.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterPopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        FilterModel _selectedFilter { get; set; }
        /// <summary>
        /// Raises a change notification on set, so bindings refresh once the page is its own
        /// binding context.
        /// </summary>
        public FilterModel SelectedFilter
        {
            get => _selectedFilter;
            set
            {
                _selectedFilter = value;
                OnPropertyChanged(nameof(SelectedFilter));
            }
        }

        string _popupTitle { get; set; }
        public string PopupTitle
        {
            get => _popupTitle;
            set
            {
                _popupTitle = value;
                OnPropertyChanged(nameof(PopupTitle));
            }
        }


        public List<FilterModel> FilterList { get; set; } = new List<FilterModel>();

        /// <summary>
        /// The list and title are assigned here, but bindings read them only after OnAppearing sets
        /// BindingContext.
        /// </summary>
        public FilterPopup(List<FilterModel> filterList, string poputTitle)
        {
            InitializeComponent();

            FilterList = filterList;
            PopupTitle = poputTitle;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            BindingContext = this;
        }

        private void TapOkBtn(object sender, EventArgs e)
        {
            // The message carries no data, including no filter value.
            MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "BtnOk_Clicked");
            PopupNavigation.Instance.PopAllAsync();
        }

        private void TapCancelBtn(object sender, EventArgs e)
        {
            PopupNavigation.Instance.PopAllAsync();
        }
    }
}
