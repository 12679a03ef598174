using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using TaradodatApp.Host;
using TaradodatApp.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TaradodatApp.Tests
{
    /// <summary>
    /// The app keeps static state (the channel list, the filter lists, MessagingCenter, the popup
    /// stack, the ad stand-in), so it starts once for the whole run, as on a phone.
    /// </summary>
    public class PhoneFixture
    {
        readonly StringWriter _output = new StringWriter();

        public Phone Phone { get; }

        public string StartScreen { get; }

        /// <summary>
        /// What the host printed while the app started.
        /// </summary>
        public string StartOutput { get; }

        /// <summary>
        /// The channels as the data file holds them.
        /// </summary>
        public List<Channel> Channels { get; }

        public PhoneFixture()
        {
            Console.SetOut(_output);
            Phone = new Phone();
            StartScreen = Phone.Screen();
            StartOutput = TakeOutput();
            using (var reader = new StreamReader(typeof(App).Assembly.GetManifestResourceStream("TaradodatApp.NileChannels2020.json")))
            {
                Channels = JsonConvert.DeserializeObject<List<Channel>>(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// Runs the commands from the main list with no search or filter, and returns the screen.
        /// </summary>
        public string Run(params string[] commands)
        {
            PopupNavigation.Instance.PopAllAsync();
            // Typing and clearing a search resets both filters; clearing an empty box changes nothing.
            Phone.Run("type -");
            Phone.Run("type");
            TakeOutput();
            foreach (var command in commands)
            {
                Phone.Run(command);
            }
            return Phone.Screen();
        }

        public string TakeOutput()
        {
            var output = _output.ToString();
            _output.GetStringBuilder().Clear();
            return output;
        }

        /// <summary>
        /// The Arabic names of the channel cards on the screen, in their order.
        /// </summary>
        public static List<string> CardNames(string screen)
        {
            return Lines(screen).Where(line => line.Contains(" | البلد: | ")).Select(line => line.Split(" | ")[1]).ToList();
        }

        /// <summary>
        /// The filter names of an open popup with the channel count each shows, in their order.
        /// </summary>
        public static List<(string Name, int Count)> FilterCounts(string screen)
        {
            return Lines(screen).Select(line => line.Split(" | ")).Where(cells => cells.Length == 3 && cells[2] == "قناة").Select(cells => (cells[0], int.Parse(cells[1]))).ToList();
        }

        /// <summary>
        /// What the box under the label shows: the chosen country or category.
        /// </summary>
        public static string BoxUnder(string screen, string label)
        {
            var lines = Lines(screen);
            return lines[Array.IndexOf(lines, label) + 1];
        }

        public static string[] Lines(string screen)
        {
            return screen.Split(Environment.NewLine);
        }
    }

    [CollectionDefinition("Phone")]
    public class PhoneCollection : ICollectionFixture<PhoneFixture>
    {
    }
}
