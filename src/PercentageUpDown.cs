/*
 * A numeric spin box that shows tenths and steps by 0.1 below 2, shows whole numbers and steps by
 * 1 otherwise, and selects its whole text on focus.
 */
using System;
using System.Windows.Forms;
namespace LightBridge
{
	public class PercentageUpDown : NumericUpDown
	{
		private bool init = false;
		private decimal last = 0.0m;

		protected override void UpdateEditText()
		{
			// Setting Text or DecimalPlaces below can call back into this method, and the flag
			// stops that re-entry.
			if (this.init)
			{
				return;
			}
			this.init = true;
			// Stepping down from 3 lands on 2 and switches to tenths here, so the next down step
			// gives 1.9 rather than 1.
			if (this.Value < 2.0m || (this.last == 3.0m && this.Value == 2.0m))
			{
				this.Text = this.Value.ToString("0.0");
				this.DecimalPlaces = 1;
				this.Increment = 0.1m;
			}
			else
			{
				this.Text = this.Value.ToString("#0");
				this.DecimalPlaces = 0;
				this.Increment = 1.0m;
			}
			this.last = this.Value;
			this.init = false;
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			this.Select(0, this.Text.Length);
		}
	}
}
