// Stand-in for the platform's lengthy-operation progress (_3S.CoDeSys.Core.IProgressCallback): the
// current task is shown in the frame's status strip until the operation finishes.
using System.Linq;
using System.Windows.Forms;

namespace _3S.CoDeSys.Core
{
	public interface IProgressCallback
	{
		bool Abortable { get; set; }
		void NextTask(string stTask, int nTotalWork, object state);
		void TaskProgress(string stTask, int nWorkDone);
		void Finish();
	}

	public partial interface IEngine
	{
		IProgressCallback StartLengthyOperation();
	}

	internal sealed class StatusProgress : IProgressCallback
	{
		private readonly ToolStripStatusLabel _label;

		internal StatusProgress(Views.IFrame frame)
		{
			StatusStrip strip = frame == null ? null : frame.Form.Controls.OfType<StatusStrip>().FirstOrDefault();
			if (strip != null)
				strip.Items.Add(_label = new ToolStripStatusLabel());
		}

		public bool Abortable { get; set; }

		public void NextTask(string stTask, int nTotalWork, object state) { Show(stTask); }

		public void TaskProgress(string stTask, int nWorkDone) { Show(stTask); }

		public void Finish()
		{
			if (_label != null && _label.Owner != null)
				_label.Owner.Items.Remove(_label);
		}

		private void Show(string text)
		{
			if (_label != null)
				_label.Text = text;
		}
	}
}

namespace _3S.CoDeSys.Core.Engine
{
	public partial class Engine
	{
		public IProgressCallback StartLengthyOperation()
		{
			return new StatusProgress(Frame);
		}
	}
}
