// Stand-in for the platform's dependency injection (_3S.CoDeSys.Core.ComponentModel): the Inject*
// attributes on a class's properties are filled with providers that find their component when first
// asked (shared single instance, specific instance by type GUID, all instances, the frame, the profile).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Views;

namespace _3S.CoDeSys.Core.ComponentModel
{
	public interface IDependencyInjectable
	{
		void InjectionComplete();
	}

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class InjectSingleInstanceAttribute : Attribute
	{
		public bool Shared { get; set; }
		public bool Optional { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class InjectMultipleInstancesAttribute : Attribute
	{
		public bool Shared { get; set; }
		public bool Optional { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class InjectSpecificInstanceAttribute : Attribute
	{
		public InjectSpecificInstanceAttribute(string typeGuid) { TypeGuid = new Guid(typeGuid); }
		public Guid TypeGuid { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class InjectSpecificTypeInformationAttribute : Attribute
	{
		public InjectSpecificTypeInformationAttribute(string typeGuid) { TypeGuid = new Guid(typeGuid); }
		public Guid TypeGuid { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class InjectFrameFormAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class InjectActiveProfileAttribute : Attribute { }

	public interface ISharedSingleInstanceProvider<T> { T Value { get; } }
	public interface ISingleInstanceProvider<T> { T Create(); }
	public interface ISharedMultipleInstancesProvider<T> { IEnumerable<T> Value { get; } }
	public interface IMultipleInstancesProvider<T> { T CreateFirst(); IEnumerable<T> Create(); }

	public interface IWinFormWrapper : IWin32Window { Form Form { get; } }
	public interface IWinFormWrapperProxy { IWinFormWrapper FrameForm { get; } }

	public interface IProfileInformation
	{
		Profile Profile { get; }
		string ProfileName { get; }
	}

	public interface ISpecificTypeInformation { TypeInformation TypeInformation { get; } }

	public class ComponentModel
	{
		public static readonly ComponentModel Singleton = new ComponentModel();

		/// <summary>Fills every Inject* property of the object, then calls InjectionComplete.</summary>
		public void InjectDependencies(object target, Type type)
		{
			foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				object value = null;
				Type t = property.PropertyType.IsGenericType ? property.PropertyType.GetGenericArguments()[0] : null;
				InjectSpecificInstanceAttribute specific = property.GetCustomAttribute<InjectSpecificInstanceAttribute>();
				InjectSpecificTypeInformationAttribute typeInfo = property.GetCustomAttribute<InjectSpecificTypeInformationAttribute>();
				if (property.IsDefined(typeof(InjectSingleInstanceAttribute)))
					value = Activator.CreateInstance(typeof(SharedProvider<>).MakeGenericType(t));
				else if (property.IsDefined(typeof(InjectMultipleInstancesAttribute)))
					value = Activator.CreateInstance(typeof(MultipleProvider<>).MakeGenericType(t));
				else if (specific != null)
					value = Activator.CreateInstance(typeof(SpecificProvider<>).MakeGenericType(t), specific.TypeGuid);
				else if (typeInfo != null)
					value = new TypeInformation(typeInfo.TypeGuid);
				else if (property.IsDefined(typeof(InjectFrameFormAttribute)))
					value = new FrameFormProxy();
				else if (property.IsDefined(typeof(InjectActiveProfileAttribute)))
					value = new Profile(ComponentManager.Singleton.ActiveProfileName);
				if (value != null)
					property.SetValue(target, value);
			}
			IDependencyInjectable injectable = target as IDependencyInjectable;
			if (injectable != null)
				injectable.InjectionComplete();
		}

		/// <summary>The engine's own parts, then a component class implementing T.</summary>
		internal static object FindShared(Type t)
		{
			IEngine engine = SystemInstances.Engine;
			foreach (object part in new object[] { engine, engine == null ? null : engine.MessageStorage, SystemInstances.ObjectMgr })
				if (part != null && t.IsInstanceOfType(part))
					return part;
			Type type = !t.IsInterface && !t.IsAbstract ? t
				: ComponentManager.Singleton.Types.FirstOrDefault(c => t.IsAssignableFrom(c) && !c.IsAbstract && !c.IsInterface);
			return type == null ? null : ComponentManager.Singleton.GetSharedInstance(type);
		}

		private sealed class SharedProvider<T> : ISharedSingleInstanceProvider<T>
		{
			public T Value { get { return (T)FindShared(typeof(T)); } }
		}

		private sealed class SpecificProvider<T> : ISingleInstanceProvider<T>
		{
			private readonly Guid _guid;
			public SpecificProvider(Guid guid) { _guid = guid; }
			public T Create()
			{
				return ComponentManager.Singleton.GetType(_guid) == null ? default(T) : (T)ComponentManager.Singleton.CreateInstance(_guid);
			}
		}

		private sealed class MultipleProvider<T> : ISharedMultipleInstancesProvider<T>, IMultipleInstancesProvider<T>
		{
			public IEnumerable<T> Value { get { return Create(); } }
			public IEnumerable<T> Create() { return ComponentManager.Singleton.CreateInstances<T>(); }
			public T CreateFirst() { return Create().FirstOrDefault(); }
		}

		private sealed class FrameFormProxy : IWinFormWrapperProxy, IWinFormWrapper
		{
			public IWinFormWrapper FrameForm { get { return this; } }
			public Form Form { get { return SystemInstances.Engine.Frame == null ? null : SystemInstances.Engine.Frame.Form; } }
			public IntPtr Handle { get { return Form == null ? IntPtr.Zero : Form.Handle; } }
		}
	}
}

namespace _3S.CoDeSys.Core.Components
{
	/// <summary>The active profile: its name and the plug-ins it takes.</summary>
	public partial class Profile : ComponentModel.IProfileInformation
	{
		public Profile(string name) { ProfileName = name; }
		public string ProfileName { get; private set; }
		Profile ComponentModel.IProfileInformation.Profile { get { return this; } }
	}

	public class TypeInformation : ComponentModel.ISpecificTypeInformation
	{
		public TypeInformation(Guid typeGuid) { TypeGuid = typeGuid; }
		public Guid TypeGuid { get; private set; }
		public Type Type { get { return ComponentManager.Singleton.GetType(TypeGuid); } }
		TypeInformation ComponentModel.ISpecificTypeInformation.TypeInformation { get { return this; } }
	}
}
