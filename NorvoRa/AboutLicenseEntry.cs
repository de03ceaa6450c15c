namespace NorvoRa
{
	/// <summary>A licence listed in the about dialog: its title, and the licence text.</summary>
	internal abstract class AboutLicenseEntry
	{
		protected AboutLicenseEntry(string title)
		{
			Title = title;
		}

		internal string Title { get; private set; }

		internal abstract string Contents { get; }

		public override string ToString()
		{
			return Title;
		}
	}
}
