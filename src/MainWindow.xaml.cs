using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Navigation;

namespace FinvoiceXML
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : NavigationWindow
	{
		// Flag kertoo sijainnin palauttamisen tilanteessa, että saadaanko sijainti muuttumaan.
		private bool mHasLoaded;

		public MainWindow()
		{
			this.InitializeComponent();
			mHasLoaded = false;
		}

		private void MainWindow_Loaded(object sender, RoutedEventArgs e)
		{
			// Open last position and size. Palautetaan edellinen sijainti ja koko.
			if (Properties.Settings.Default.IsMainWndSet)
			{
				double tmpLeft = Properties.Settings.Default.MainWndLeft;
				double tmpTop = Properties.Settings.Default.MainWndTop;
				double tmpWidth = Properties.Settings.Default.MainWndWidth;
				double tmpHeight = Properties.Settings.Default.MainWndHeight;

				double tmpScreenWidth = SystemParameters.VirtualScreenWidth;
				double tmpScreenHeight = SystemParameters.VirtualScreenHeight;

				// Handle left and width.
				if (tmpLeft < 0)
				{
					tmpLeft = 0;
				}
				if (tmpLeft + tmpWidth > tmpScreenWidth)
				{
					// This places the right edge at the screen edge. With a screen width of 1920
					// and a width of 600, a left of 1500 becomes 1320. If the window is wider than
					// the screen, it is shrunk to fit at 0.
					tmpLeft -= tmpLeft + (tmpWidth - tmpScreenWidth);
					if (tmpLeft < 0)
					{
						tmpWidth += tmpLeft;
						tmpLeft = 0;
					}
				}

				// Handle top and height.
				if (tmpTop < 0)
				{
					tmpTop = 0;
				}
				if (tmpTop + tmpHeight > tmpScreenHeight)
				{
					tmpTop -= tmpTop + (tmpHeight - tmpScreenHeight);
					if (tmpTop < 0)
					{
						tmpHeight += tmpTop;
						tmpTop = 0;
					}
				}

				// Set to Form.
				this.Left = tmpLeft;
				this.Top = tmpTop;
				this.Width = tmpWidth;
				this.Height = tmpHeight;

				// Lastly set windows state.
				this.WindowState = Properties.Settings.Default.MainWndState;
			}
			// Only now may changes be saved. Setting Left, Top, Width and Height above raises the
			// change events, which must not overwrite the settings midway.
			mHasLoaded = true;
		}

		private void MainWindow_Closing(object sender, CancelEventArgs e)
		{
			// Set last position and size.
			SavePosSizeState();
		}

		private void MainWindow_LocationChanged(object sender, EventArgs e)
		{
			SavePosSizeState();
		}

		private void MainWindow_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			SavePosSizeState();
		}

		// Save position, size and state.
		private void SavePosSizeState()
		{
			// While minimized, nothing is saved, so the last normal or maximized bounds and state
			// are kept.
			if (mHasLoaded && this.WindowState != WindowState.Minimized)
			{
				Properties.Settings.Default.MainWndLeft = this.Left; // Left = sijainti
				Properties.Settings.Default.MainWndTop = this.Top; // Top = sijainti
				Properties.Settings.Default.MainWndWidth = this.Width; // Width = koko
				Properties.Settings.Default.MainWndHeight = this.Height; // Height = koko
				Properties.Settings.Default.MainWndState = this.WindowState; // WindowState = minimoitu, normaali, maksimoitu
				Properties.Settings.Default.IsMainWndSet = true; // Jotta osataan palauttaa ikkuna samoin mitoin jos viimeisin tila on mini/maksi
				Properties.Settings.Default.Save(); // Talleta tiedostoon.
			}
		}
	}
}
