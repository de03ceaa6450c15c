// Stand-in for the platform's command manager (_3S.CoDeSys.Core.Commands): every ICommand class found
// by the component model, the command categories, and the customizations applied to their originals.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using _3S.CoDeSys.Core.Components;

namespace _3S.CoDeSys.Core.Commands
{
	public interface ICommand
	{
		Guid Category { get; }
		string Name { get; }
		string Description { get; }
		string ToolTipText { get; }
		Icon SmallIcon { get; }
		Icon LargeIcon { get; }
		string[] BatchCommand { get; }
		bool Enabled { get; }
		void AddedToUI();
		void RemovedFromUI();
		void ExecuteBatch(string[] arguments);
		bool IsVisible(bool bContextMenu);
	}

	public interface IStandardCommand : ICommand
	{
		string[] CreateBatchArguments();
	}

	public interface ICommandCategory
	{
		string Text { get; }
		string Description { get; }
	}

	public interface ICustomizedCommand
	{
		Guid OriginalCommandGuid { get; }
		void AddedToUI(ICommand originalCommand);
		void RemovedFromUI(ICommand originalCommand);
		Guid GetCategory(ICommand originalCommand);
		string GetName(ICommand originalCommand);
		string GetDescription(ICommand originalCommand);
		string GetToolTipText(ICommand originalCommand);
		Icon GetSmallIcon(ICommand originalCommand);
		Icon GetLargeIcon(ICommand originalCommand);
		bool GetEnabled(ICommand originalCommand);
		string[] GetBatchCommand(ICommand originalCommand);
		void ExecuteBatch(string[] arguments, ICommand originalCommand);
	}

	public interface ICustomizedStandardCommand : ICustomizedCommand
	{
		bool IsVisible(bool bContextMenu, ICommand originalCommand);
		string[] CreateBatchArguments(bool bInvokedByContextMenu, IStandardCommand originalCommand);
	}

	/// <summary>An original command as its customization presents it.</summary>
	internal sealed class CustomizedCommand : IStandardCommand
	{
		private readonly ICustomizedStandardCommand _custom;
		private readonly IStandardCommand _original;

		public CustomizedCommand(ICustomizedStandardCommand custom, IStandardCommand original)
		{
			_custom = custom;
			_original = original;
		}

		public Guid Category => _custom.GetCategory(_original);
		public string Name => _custom.GetName(_original);
		public string Description => _custom.GetDescription(_original);
		public string ToolTipText => _custom.GetToolTipText(_original);
		public Icon SmallIcon => _custom.GetSmallIcon(_original);
		public Icon LargeIcon => _custom.GetLargeIcon(_original);
		public string[] BatchCommand => _custom.GetBatchCommand(_original);
		public bool Enabled => _custom.GetEnabled(_original);
		public void AddedToUI() => _custom.AddedToUI(_original);
		public void RemovedFromUI() => _custom.RemovedFromUI(_original);
		public void ExecuteBatch(string[] arguments) => _custom.ExecuteBatch(arguments, _original);
		public bool IsVisible(bool bContextMenu) => _custom.IsVisible(bContextMenu, _original);
		public string[] CreateBatchArguments() => _custom.CreateBatchArguments(false, _original);
	}

	public interface ICommandManager
	{
		ICommand GetCommand(Guid typeGuid);
	}

	public class CommandManager : ICommandManager
	{
		private readonly Dictionary<Guid, ICommand> _commands = new Dictionary<Guid, ICommand>();
		private readonly Dictionary<Guid, ICommandCategory> _categories = new Dictionary<Guid, ICommandCategory>();

		/// <summary>Creates every command and category once; a customization takes its original's place.</summary>
		internal CommandManager()
		{
			ComponentManager manager = ComponentManager.Singleton;
			foreach (Type type in manager.Types)
			{
				Guid guid = TypeGuidAttribute.FromType(type).Guid;
				if (typeof(ICommand).IsAssignableFrom(type))
					_commands[guid] = (ICommand)Activator.CreateInstance(type, true);
				else if (typeof(ICommandCategory).IsAssignableFrom(type))
					_categories[guid] = (ICommandCategory)Activator.CreateInstance(type, true);
			}
			foreach (Type type in manager.Types.Where(t => typeof(ICustomizedStandardCommand).IsAssignableFrom(t)))
			{
				ICustomizedStandardCommand custom = (ICustomizedStandardCommand)Activator.CreateInstance(type, true);
				ICommand original;
				if (_commands.TryGetValue(custom.OriginalCommandGuid, out original) && original is IStandardCommand)
					_commands[custom.OriginalCommandGuid] = new CustomizedCommand(custom, (IStandardCommand)original);
			}
		}

		public ICommand GetCommand(Guid typeGuid)
		{
			ICommand command;
			return _commands.TryGetValue(typeGuid, out command) ? command : null;
		}

		internal IEnumerable<ICommand> Commands
		{
			get { return _commands.Values; }
		}

		internal IDictionary<Guid, ICommandCategory> Categories
		{
			get { return _categories; }
		}
	}
}
