/*
 * With no unit started, waits until the window's first poll disables the Standard item. Then
 * checks that the window shows Offline with its panel and channel controls disabled, while the
 * Demo item stays enabled and Sequence is disabled.
 */
using System.Windows.Forms;
using Xunit;

namespace LightBridge.Tests
{
	public class StartTests
	{
		[Fact]
		public void WithNoUnitTheFirstPollShowsOffline()
		{
			Ui.Run((form, devices) =>
			{
				var standard = Ui.Get<ToolStripMenuItem>(form, "toolStripMenuItemStandard");
				Assert.True(Ui.Until(() => !standard.Enabled));
				Assert.Equal("Offline", Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabelLine").Text);
				Assert.False(Ui.Get<Panel>(form, "pnlBasic").Enabled);
				Assert.False(Ui.Get<ColorSlider>(form, "colorSlider0").Enabled);
				Assert.False(Ui.Get<PercentageUpDown>(form, "percentageUpDown7").Enabled);
				Assert.False(Ui.Get<CheckBox>(form, "checkBoxSelection3").Enabled);
				Assert.True(Ui.Get<ToolStripMenuItem>(form, "toolStripMenuItemDemo").Enabled);
				Assert.False(Ui.Get<ToolStripMenuItem>(form, "toolStripMenuItemSequence").Enabled);
			});
		}
	}
}
