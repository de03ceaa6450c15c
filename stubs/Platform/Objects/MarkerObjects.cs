// Stand-in for the platform's object plug-ins that the project tree is made of: Plc Logic,
// Application, GVL, library manager, POU, task configuration and tasks, trace, folder.
using System;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Objects;
using _3S.CoDeSys.ImplementationObject;

namespace _3S.CoDeSys.PlcLogicObject
{
	public interface IPlcLogicObject : IObject { }

	[TypeGuid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B01}")]
	public class PlcLogicObject : ObjectBase, IPlcLogicObject { }
}

namespace _3S.CoDeSys.ApplicationObject
{
	public interface IApplicationObject : IObject { }

	[TypeGuid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B02}")]
	public class ApplicationObject : ObjectBase, IApplicationObject { }
}

namespace _3S.CoDeSys.GVLObject
{
	public interface IGVLObject : IObject
	{
		string Declaration { get; set; }
	}

	[TypeGuid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B03}")]
	public class GVLObject : ObjectBase, IGVLObject
	{
		public string Declaration { get; set; }
	}
}

namespace _3S.CoDeSys.LibManObject
{
	public interface ILibManObject : IObject { }

	[TypeGuid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B04}")]
	public class LibManObject : ObjectBase, ILibManObject { }
}

namespace _3S.CoDeSys.POUObject
{
	public interface IPOUObject : IObject
	{
		string Declaration { get; set; }
		IImplementationObject Implementation { get; set; }
	}

	[TypeGuid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B05}")]
	public class POUObject : ObjectBase, IPOUObject
	{
		public string Declaration { get; set; }
		public IImplementationObject Implementation { get; set; }
	}
}

namespace _3S.CoDeSys.TaskConfig
{
	public interface ITaskConfigObject : IObject { }

	public enum KindOfTask
	{
		Cyclic,
		ExternalEvent
	}

	public interface ITaskObject : IObject
	{
		int Priority { get; set; }
		KindOfTask KindOf { get; set; }
		string Interval { get; set; }
		string ExternalEvent { get; set; }
	}

	[TypeGuid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B06}")]
	public class TaskConfigObject : ObjectBase, ITaskConfigObject
	{
		public bool Created { get; internal set; }
	}

	[TypeGuid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B07}")]
	public class TaskObject : ObjectBase, ITaskObject
	{
		public int Priority { get; set; }
		public KindOfTask KindOf { get; set; }
		public string Interval { get; set; }
		public string ExternalEvent { get; set; }
	}

	/// <summary>The task configuration's factory: marks a new configuration as created.</summary>
	[TypeGuid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B08}")]
	public class TaskConfigObjectFactory : IObjectFactory
	{
		public void ObjectCreated(int nProjectHandle, Guid objectGuid)
		{
			TaskConfigObject config = (TaskConfigObject)Core.SystemInstances.ObjectMgr.GetObjectToRead(nProjectHandle, objectGuid).Object;
			config.Created = true;
		}
	}
}

namespace _3S.CoDeSys.Core.Objects
{
	[TypeGuid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B0A}")]
	public class TraceObject : ObjectBase { }
}
