/*
 * Gives the rest of the program static access to host services that the component model's
 * dependency injection supplies. Each APEnvironment member forwards to one DependencyBag, which is
 * built on first use. The bag's constructor asks ComponentModel.Singleton to fill its attributed
 * provider properties. The service properties return a provider's Value, or read the profile, type
 * information or frame form from injected objects. The Create methods call the matching provider
 * each time. No service is resolved until some APEnvironment member is first touched.
 */
namespace NorvoRa
{
	using System;
	using System.Collections.Generic;
	using _3S.CoDeSys.Core;
	using _3S.CoDeSys.Core.ComponentModel;
	using _3S.CoDeSys.Core.Components;
	using _3S.CoDeSys.Core.Messages;
	using _3S.CoDeSys.Core.Objects;
	using _3S.CoDeSys.Core.Online;
	using _3S.CoDeSys.Core.Options;
	using _3S.CoDeSys.Core.Printing;
	using _3S.CoDeSys.Core.Views;
	using _3S.CoDeSys.DeviceEditor;
	using _3S.CoDeSys.DeviceObject;
	using Welvarex.OnlineCommunicationHandler;
	/// <summary>
	/// Static facade: every member reads through sbag.Value, so the first access of any member
	/// triggers dependency injection for all providers at once.
	/// </summary>
	public static class APEnvironment
	{
		public static DataManager DataManager
		{
			get { return sbag.Value.DataManager.Value; }
		}
		public static Welvarex.OnlineCommunicationHandler.IOnlineCommunicationHandler OnlineCommunicationHandler
		{
			get { return sbag.Value.OnlineCommunicationHandlerProvider.Value; }
		}
		public static Profile Profile
		{
			get { return sbag.Value.ProfileInformation.Profile; }
		}

		public static string ProfileName
		{
			get { return sbag.Value.ProfileInformation.ProfileName; }
		}

		public static TypeInformation EngineTypeInfo
		{
			get { return sbag.Value.EngineTypeInfo.TypeInformation; }
		}

		public static IEnumerable<IAdditionalLicenseAgreementSupplier> AdditionalLicenseAgreementSuppliers
		{
			get { return sbag.Value.AdditionalLicenseAgreementSuppliersProvider.Value; }
		}

		public static IEngine3 Engine
		{
			get { return sbag.Value.EngineProvider.Value; }
		}

		public static IWinFormWrapper FrameForm
		{
			get { return sbag.Value.FrameFormProxy.FrameForm; }
		}

		public static IObjectManager ObjectMgr
		{
			get { return sbag.Value.ObjectMgrProvider.Value; }
		}

		public static IOnlineManager11 OnlineMgr
		{
			get { return sbag.Value.OnlineMgrProvider.Value; }
		}

		public static IOptionStorage OptionStorage
		{
			get { return sbag.Value.OptionStorageProvider.Value; }
		}

		public static IDeviceRepository DeviceRepository
		{
			get { return sbag.Value.DeviceRepositoryProvider.Value; }
		}

		public static IMessageStorage MessageStorage
		{
			get { return sbag.Value.MessageStorageProvider.Value; }
		}

		/// <summary>
		/// Uses the optional multiple-instances provider and takes the first implementation it
		/// creates.
		/// </summary>
		public static ICustomSelectDeviceServiceProvider TryCreateFirstCustomSelectDeviceServiceProvider()
		{
			return sbag.Value.CustomSelectDeviceServiceProvidersProvider.CreateFirst();
		}

		public static ICommunicationSettings CreateCommunicationSettings()
		{
			return sbag.Value.CommunicationSettingsProvider.Create();
		}

		public static ISelectDeviceService2 CreateSelectDeviceService()
		{
			return sbag.Value.SelectDeviceServiceProvider.Create();
		}

		public static IPrintEngine CreatePrintEngine()
		{
			return sbag.Value.PrintEngineProvider.Create();
		}

		/// <summary>
		/// Lazy with a factory defaults to ExecutionAndPublication, so concurrent first callers
		/// share one bag. If the constructor throws, that exception is cached and rethrown on every
		/// later access.
		/// </summary>
		static Lazy<DependencyBag> sbag = new Lazy<DependencyBag>(() => new DependencyBag());
	}

	/// <summary>
	/// Holds the injected providers; the properties have private setters, so the constructor's
	/// injection call is their only source of values.
	/// </summary>
	public class DependencyBag : IDependencyInjectable
	{
		public DependencyBag()
		{
			// Passes the runtime type so that the injection attributes declared on this class's
			// properties are the ones read.
			ComponentModel.Singleton.InjectDependencies(this, GetType());
		}

		/// <summary>
		/// Unlike its siblings this property has no Provider suffix, yet it is still a provider;
		/// APEnvironment reads its Value.
		/// </summary>
		[InjectSingleInstance(Shared = true)]
		public ISharedSingleInstanceProvider<DataManager> DataManager { get; private set; }

		[InjectSingleInstance(Shared = true)]
		public ISharedSingleInstanceProvider<Welvarex.OnlineCommunicationHandler.IOnlineCommunicationHandler> OnlineCommunicationHandlerProvider { get; private set; }

		[InjectFrameForm]
		public IWinFormWrapperProxy FrameFormProxy { get; private set; }

		[InjectSingleInstance(Shared = true)]
		public ISharedSingleInstanceProvider<IObjectManager> ObjectMgrProvider { get; private set; }

		[InjectActiveProfile]
		public IProfileInformation ProfileInformation { get; private set; }

		[InjectSpecificTypeInformation("{28E4E166-4551-4204-8A06-417B26F77226}")]
		public ISpecificTypeInformation EngineTypeInfo { get; private set; }

		/// <summary>
		/// Marked Optional, unlike the single-instance providers, so injection does not demand an
		/// implementation.
		/// </summary>
		[InjectMultipleInstances(Optional = true, Shared = true)]
		public ISharedMultipleInstancesProvider<IAdditionalLicenseAgreementSupplier> AdditionalLicenseAgreementSuppliersProvider { get; private set; }

		[InjectSingleInstance(Shared = true)]
		public ISharedSingleInstanceProvider<IEngine3> EngineProvider { get; private set; }

		[InjectSingleInstance(Shared = true)]
		public ISharedSingleInstanceProvider<IOnlineManager11> OnlineMgrProvider { get; private set; }

		[InjectSingleInstance(Shared = true)]
		public ISharedSingleInstanceProvider<IOptionStorage> OptionStorageProvider { get; private set; }

		[InjectSingleInstance(Shared = true)]
		public ISharedSingleInstanceProvider<IDeviceRepository> DeviceRepositoryProvider { get; private set; }

		[InjectSingleInstance(Shared = true)]
		public ISharedSingleInstanceProvider<IMessageStorage> MessageStorageProvider { get; private set; }

		/// <summary>
		/// Optional like the license suppliers but not Shared, and exposed as a non-shared provider
		/// type.
		/// </summary>
		[InjectMultipleInstances(Optional = true)]
		public IMultipleInstancesProvider<ICustomSelectDeviceServiceProvider> CustomSelectDeviceServiceProvidersProvider { get; private set; }

		/// <summary>
		/// The attribute's identifier selects one specific implementation rather than any
		/// registered one.
		/// </summary>
		[InjectSpecificInstance("{58f2b04d-505d-4589-9fcf-0ec83491f9b2}")]
		public ISingleInstanceProvider<ICommunicationSettings> CommunicationSettingsProvider { get; private set; }

		[InjectSpecificInstance("{110aa1d5-db85-45c6-845c-7d275a03876f}")]
		public ISingleInstanceProvider<ISelectDeviceService2> SelectDeviceServiceProvider { get; private set; }
		
		[InjectSpecificInstance("{6A26B555-F67E-4e21-B117-FABA5BCE1B79}")]
		public ISingleInstanceProvider<IPrintEngine> PrintEngineProvider {get; private set; }

		/// <summary>
		/// Nothing extra is needed after injection; the empty body exists because
		/// IDependencyInjectable requires the method.
		/// </summary>
		public void InjectionComplete()
		{
		}
    }
}
