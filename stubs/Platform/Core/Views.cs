// Stand-in for the platform's views (_3S.CoDeSys.Core.Views): a view factory found by its type GUID
// makes the view; the frame shows it in a floating window or a tab of its view area, one a factory.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _3S.CoDeSys.Core.Components;

namespace _3S.CoDeSys.Core.Views
{
	[Flags]
	public enum DockingPosition
	{
		None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, Center = 16, Float = 32, Any = 63
	}

	public interface IView
	{
		Control Control { get; }
		Control[] Panes { get; }
		string Caption { get; }
		string Description { get; }
		Icon SmallIcon { get; }
		Icon LargeIcon { get; }
		DockingPosition DefaultDockingPosition { get; }
		DockingPosition PossibleDockingPositions { get; }
		bool CanExecuteStandardCommand(Guid commandGuid);
		void ExecuteStandardCommand(Guid commandGuid);
	}

	public interface IViewFactory
	{
		string Name { get; }
		string Description { get; }
		Icon SmallIcon { get; }
		Icon LargeIcon { get; }
		IView Create();
	}

	/// <summary>A view the frame closes (rather than hides) when the user closes it.</summary>
	public interface ICloseViewOnClose { }

	public interface INotifyOnVisibilityChanged
	{
		void OnVisibilityChanged(bool bVisible);
		void EnableVisibilityChangeNotification();
	}

	public partial interface IFrame
	{
		IView OpenView(Guid factoryGuid, string stDocumentPath);
		void CloseView(IView view);
		IView[] GetViews();
		IView ActiveView { get; set; }
	}

	public partial class Frame
	{
		private readonly List<KeyValuePair<Guid, IView>> _views = new List<KeyValuePair<Guid, IView>>();
		private TabControl _tabs;

		public IView OpenView(Guid factoryGuid, string stDocumentPath)
		{
			IView open = _views.Where(v => v.Key == factoryGuid).Select(v => v.Value).FirstOrDefault();
			if (open != null)
			{
				ActiveView = open;
				return open;
			}
			IViewFactory factory = ComponentManager.Singleton.CreateInstance(factoryGuid) as IViewFactory;
			IView view = factory == null ? null : factory.Create();
			if (view == null)
				return null;
			_views.Add(new KeyValuePair<Guid, IView>(factoryGuid, view));
			view.Control.Dock = DockStyle.Fill;
			if (view.DefaultDockingPosition == DockingPosition.Float)
			{
				Form host = new Form { Text = OEMCustomization.GetCaption(view), Owner = this, ClientSize = new Size(300, 400), ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Location = new Point(Right - 340, Top + 60) };
				host.Controls.Add(view.Control);
				host.FormClosed += delegate { Forget(view); };
				host.Show();
			}
			else
			{
				if (_tabs == null)
				{
					_tabs = new TabControl { Dock = DockStyle.Fill };
					ViewArea.Controls.Add(_tabs);
				}
				TabPage page = new TabPage(OEMCustomization.GetCaption(view));
				page.Controls.Add(view.Control);
				TabsFor(view).TabPages.Add(page);
				((TabControl)page.Parent).SelectedTab = page;
			}
			INotifyOnVisibilityChanged notify = view as INotifyOnVisibilityChanged;
			if (notify != null)
				notify.OnVisibilityChanged(true);
			return view;
		}

		public void CloseView(IView view)
		{
			Control host = view.Control.Parent;
			Forget(view);
			if (host is Form)
				((Form)host).Close();
			else if (host is TabPage)
			{
				TabControl tabs = (TabControl)host.Parent;
				tabs.Select(); // Mono's TabControl throws when focus moves to it as its last page goes
				tabs.TabPages.Remove((TabPage)host);
				host.Dispose();
			}
		}

		private void Forget(IView view)
		{
			if (_views.RemoveAll(v => v.Value == view) == 0)
				return;
			INotifyOnVisibilityChanged notify = view as INotifyOnVisibilityChanged;
			if (notify != null)
				notify.OnVisibilityChanged(false);
		}

		public IView[] GetViews()
		{
			return _views.Select(v => v.Value).ToArray();
		}

		public IView ActiveView
		{
			get { return GetViews().FirstOrDefault(v => v.Control.ContainsFocus) ?? GetViews().LastOrDefault(); }
			set
			{
				Control host = value.Control.Parent;
				if (host is Form)
					((Form)host).Activate();
				else if (host is TabPage)
					((TabControl)host.Parent).SelectedTab = (TabPage)host;
			}
		}
	}
}

namespace _3S.CoDeSys.Core.Views
{
	public enum ViewVisibility { Hidden, Shown }

	public interface IFrame9 : IFrame
	{
		ViewVisibility GetVisibility(IView view);
	}

	public partial class Frame : IFrame9
	{
		/// <summary>Shown while the view is open and its window or tab is visible.</summary>
		public ViewVisibility GetVisibility(IView view)
		{
			return _views.Any(v => v.Value == view) && view.Control.Visible ? ViewVisibility.Shown : ViewVisibility.Hidden;
		}
	}
}
