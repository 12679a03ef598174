/*
 * Sets up the Xamarin.Forms app by showing MainPage inside a NavigationPage so pages can be
 * pushed, and shares the channel list through a static field.
 */
using System.Collections.Generic;
using TaradodatApp.Services;
using TaradodatApp.Models;
using Xamarin.Forms;

namespace TaradodatApp
{
    public partial class App : Application
    {
        /// <summary>
        /// Holds the same list instance as ChannelsServices.channelsList, not a copy.
        /// </summary>
        public static List<Channel> appChannelsList;
        public App()
        {
            InitializeComponent();

            MainPage = new NavigationPage(new MainPage());
            // Runs after MainPage is constructed, so the MainPage constructor cannot rely on this
            // field being set.
            appChannelsList = ChannelsServices.channelsList;
        }

        protected override void OnStart()
        {
        
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }

    }
}
