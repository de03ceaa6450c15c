// Stand-in for the platform's OEM customization (_3S.CoDeSys.Core): the first provider found names the
// product, its icon and company; the frame shows them and asks it how each view appears.
using System;
using System.Drawing;
using System.Linq;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Views;

namespace _3S.CoDeSys.Core
{
	public interface IOEMCustomizationProvider
	{
		bool HasValue(string stSection, string stKey);
		object GetValue(string stSection, string stKey);
	}

	public delegate void ViewAppearanceDelegate(IView view, out string stNewCaption, out string stNewDescription, out Icon newSmallIcon, out Icon newLargeIcon);

	public static class OEMCustomization
	{
		private static IOEMCustomizationProvider s_provider;

		private static IOEMCustomizationProvider Provider
		{
			get { return s_provider ?? (s_provider = ComponentManager.Singleton.CreateInstances<IOEMCustomizationProvider>().FirstOrDefault()); }
		}

		/// <summary>The provider's value, or null when there is none or it has no such value.</summary>
		public static object GetValue(string stSection, string stKey)
		{
			return Provider != null && Provider.HasValue(stSection, stKey) ? Provider.GetValue(stSection, stKey) : null;
		}

		/// <summary>The view's caption as the provider shows it.</summary>
		public static string GetCaption(IView view)
		{
			ViewAppearanceDelegate appearance = GetValue("Frame", "ViewAppearance") as ViewAppearanceDelegate;
			if (appearance == null)
				return view.Caption;
			string caption, description;
			Icon small, large;
			appearance(view, out caption, out description, out small, out large);
			return caption;
		}
	}
}

namespace _3S.CoDeSys.Core.Views
{
	public partial class Frame
	{
		/// <summary>The window shows the provider's product name and icon.</summary>
		private void ApplyOemCustomization()
		{
			Text = OEMCustomization.GetValue(null, "ProductName") as string ?? Text;
			Icon = OEMCustomization.GetValue(null, "Icon") as Icon ?? Icon;
		}
	}
}
