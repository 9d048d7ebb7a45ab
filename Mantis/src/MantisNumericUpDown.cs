namespace Mantis
{
	// ***********************************
	// MantisNumericUpDown class
	// Takes every typed value: Mono's box writes
	// its checked text back unchanged, and waited
	// for that change, so it took the next typed
	// change for its own and never read it
	// ***********************************
	public class MantisNumericUpDown : System.Windows.Forms.NumericUpDown
	{
		protected override void UpdateEditText()
		{
			base.UpdateEditText();
			this.ChangingText = false;
		}
	}
}
