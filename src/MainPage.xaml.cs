/*
 * Hosts the viewer page: it makes a MainViewModel the data context, passes the "GameData" start
 * parameter to the view model's start command on a click, and runs its frame-update command once
 * for every rendered frame.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace EuroManager.Presentation.WebPortal.GameViewer
{
    public partial class MainPage : UserControl
    {
        private MainViewModel viewModel;

        public MainPage()
        {
            InitializeComponent();

            DataContext = viewModel = new MainViewModel();

            // Rendering fires once per drawn frame, so playback advances at the display's frame
            // rate.
            CompositionTarget.Rendering += OnRendering;
        }

        private void OnStartClick(object sender, RoutedEventArgs e)
        {
            viewModel.StartCommand.Execute(App.GetInitParam("GameData"));
        }

        private void OnRendering(object sender, System.EventArgs e)
        {
            viewModel.UpdateFrameCommand.Execute(null);
        }
    }
}
