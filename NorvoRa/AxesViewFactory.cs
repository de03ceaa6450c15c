/*
 * Provides the axes view to the host's view system: a fixed type GUID identifies the factory,
 * resources supply its name, description and icon, and each Create call builds a new AxesView.
 */
using System;
using System.Drawing;
using NorvoRa.Properties;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Views;

namespace NorvoRa
{
	[TypeGuidAttribute( "{FA888AC8-87BE-4186-ACA7-1F0F8A5DC38D}" )]
	public class AxesViewFactory : IViewFactory
	{
		#region IViewFactory Members

		public static Guid Guid
		{
			get
			{
				// Reads the GUID from the class's own attribute, so Guid always matches the
				// attribute value.
				return ( (TypeGuidAttribute) typeof( AxesViewFactory ).GetCustomAttributes( typeof( TypeGuidAttribute ), false )[0] ).Guid;
			}
		}

		public string Name { get { return Resources.AxesView_Name; } }

		public string Description { get { return Resources.AxesView_Desc; } }

		public Icon SmallIcon { get { return Resources.AxesView; } }

		public Icon LargeIcon { get { return Resources.AxesView; } }

		public IView Create() { return new AxesView(); }		

		#endregion	
	}
}
