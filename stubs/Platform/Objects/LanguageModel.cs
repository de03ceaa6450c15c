// Stand-in for the platform's language model service (ILMServiceProvider: compile options of the
// primary project) and the implementation languages' object factories (ST, CFC).
using System;
using _3S.CoDeSys.Core.Components;

namespace _3S.CoDeSys.Core.LanguageModel
{
	public class CompileOptions
	{
		public bool UnicodeIdentifiers { get; set; }
	}

	public interface IConfigurationService
	{
		CompileOptions CompileOptions { get; }
	}

	public interface ILMServiceProvider
	{
		IConfigurationService ConfigurationService { get; }
	}

	[TypeGuid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B10}")]
	public class LMServiceProvider : ILMServiceProvider, IConfigurationService
	{
		public IConfigurationService ConfigurationService => this;

		public CompileOptions CompileOptions => ((Projects.Project)SystemInstances.Engine.Projects.PrimaryProject).CompileOptions;
	}
}

namespace _3S.CoDeSys.ImplementationObject
{
	public interface IImplementationObject
	{
		string Language { get; }
		string Text { get; set; }
	}

	public interface IImplementationObjectFactory
	{
		string Name { get; }
		IImplementationObject Create();
	}

	public class ImplementationObject : IImplementationObject
	{
		public ImplementationObject(string language)
		{
			Language = language;
		}

		public string Language { get; private set; }
		public string Text { get; set; }
	}

	[TypeGuid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B11}")]
	public class STImplementationFactory : IImplementationObjectFactory
	{
		public string Name => "Structured Text (ST)";
		public IImplementationObject Create() => new ImplementationObject("ST");
	}

	[TypeGuid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B12}")]
	public class CFCImplementationFactory : IImplementationObjectFactory
	{
		public string Name => "Continuous Function Chart (CFC)";
		public IImplementationObject Create() => new ImplementationObject("CFC");
	}
}
