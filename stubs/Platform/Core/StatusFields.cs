// Stand-in for the platform's status bar fields (_3S.CoDeSys.Core.Views): the platform's own fields and
// every status field component are shown in the frame's status strip; a customized field found by the
// component model replaces its original's look (visibility, text, colours, width). Refreshed twice a second.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;

namespace _3S.CoDeSys.Core.Views
{
	public interface IStatusField
	{
		Color ForeColor { get; }
		Color BackColor { get; }
		int Width { get; }
		bool Visible { get; }
		ICommand DoubleClickCommand { get; }
	}

	public interface ITextStatusField : IStatusField
	{
		string Text { get; }
	}

	public interface IOwnerDrawnStatusField : IStatusField
	{
		bool NeedsRedraw { get; }
		void Draw(Graphics g, Rectangle rect);
	}

	public interface ICustomizedStatusField
	{
		Guid OriginalStatusFieldGuid { get; }
		Color GetBackColor(IStatusField originalStatusField);
		ICommand GetDoubleClickCommand(IStatusField originalStatusField);
		Color GetForeColor(IStatusField originalStatusField);
		int GetWidth(IStatusField originalStatusField);
		bool IsVisible(IStatusField originalStatusField);
	}

	public interface ICustomizedTextStatusField : ICustomizedStatusField
	{
		string GetText(ITextStatusField originalStatusField);
	}

	public interface ICustomizedOwnerDrawnStatusField : ICustomizedStatusField
	{
		bool NeedsRedraw(IOwnerDrawnStatusField originalStatusField);
		void Draw(IOwnerDrawnStatusField originalStatusField, Graphics g, Rectangle rect);
	}

	/// <summary>One of the platform's own fields: build state, messages, current user, progress.</summary>
	internal sealed class PlatformStatusField : ITextStatusField, IOwnerDrawnStatusField
	{
		internal static readonly KeyValuePair<Guid, string>[] All =
		{
			new KeyValuePair<Guid, string>(new Guid("{461641f3-b789-4b80-8e88-7569287e4d79}"), "Last build: -"),
			new KeyValuePair<Guid, string>(new Guid("{667b60a8-a00f-4dd7-af54-af3b7582e3cf}"), "0 errors, 0 warnings"),
			new KeyValuePair<Guid, string>(new Guid("{6c58c857-a1e5-4ef7-bfee-88fdf1056403}"), "Current user: (nobody)"),
			new KeyValuePair<Guid, string>(new Guid("{73c99f4c-2602-4fed-8c77-56e104f2553d}"), "Ready"),
		};

		public PlatformStatusField(string text) { Text = text; }
		public string Text { get; private set; }
		public Color ForeColor { get { return SystemColors.ControlText; } }
		public Color BackColor { get { return Color.Empty; } }
		public int Width { get { return 150; } }
		public bool Visible { get { return true; } }
		public ICommand DoubleClickCommand { get { return null; } }
		public bool NeedsRedraw { get { return false; } }
		public void Draw(Graphics g, Rectangle rect) { TextRenderer.DrawText(g, Text, SystemFonts.StatusFont, rect, ForeColor); }
	}

	public partial class Frame
	{
		private readonly List<KeyValuePair<IStatusField, ICustomizedStatusField>> _statusFields = new List<KeyValuePair<IStatusField, ICustomizedStatusField>>();

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (_statusFields.Count > 0)
				return;
			ApplyOemCustomization();
			List<ICustomizedStatusField> customs = ComponentManager.Singleton.CreateInstances<ICustomizedStatusField>().ToList();
			foreach (KeyValuePair<Guid, string> own in PlatformStatusField.All)
				_statusFields.Add(new KeyValuePair<IStatusField, ICustomizedStatusField>(new PlatformStatusField(own.Value),
					customs.FirstOrDefault(c => c.OriginalStatusFieldGuid == own.Key)));
			foreach (IStatusField field in ComponentManager.Singleton.CreateInstances<IStatusField>())
				_statusFields.Add(new KeyValuePair<IStatusField, ICustomizedStatusField>(field, null));
			foreach (var field in _statusFields)
			{
				var f = field;
				ToolStripStatusLabel label = new ToolStripStatusLabel { AutoSize = false, BorderSides = ToolStripStatusLabelBorderSides.Left, Tag = f };
				label.DoubleClick += delegate
				{
					ICommand command = f.Value == null ? f.Key.DoubleClickCommand : f.Value.GetDoubleClickCommand(f.Key);
					if (command is IStandardCommand)
						RunCommand((IStandardCommand)command);
				};
				StatusBar.Items.Add(label);
			}
			UpdateStatusFields();
			Timer timer = new Timer { Interval = 500 };
			timer.Tick += delegate { UpdateStatusFields(); };
			timer.Start();
		}

		/// <summary>Each field's look from its customization where there is one, else from itself.</summary>
		private void UpdateStatusFields()
		{
			foreach (ToolStripStatusLabel label in StatusBar.Items.OfType<ToolStripStatusLabel>().Where(l => l.Tag is KeyValuePair<IStatusField, ICustomizedStatusField>))
			{
				var f = (KeyValuePair<IStatusField, ICustomizedStatusField>)label.Tag;
				IStatusField field = f.Key;
				ICustomizedStatusField custom = f.Value;
				label.Visible = custom == null ? field.Visible : custom.IsVisible(field);
				label.Width = custom == null ? field.Width : custom.GetWidth(field);
				label.ForeColor = custom == null ? field.ForeColor : custom.GetForeColor(field);
				label.BackColor = custom == null ? field.BackColor : custom.GetBackColor(field);
				ITextStatusField text = field as ITextStatusField;
				if (text != null)
					label.Text = custom is ICustomizedTextStatusField ? ((ICustomizedTextStatusField)custom).GetText(text) : text.Text;
			}
		}
	}
}
