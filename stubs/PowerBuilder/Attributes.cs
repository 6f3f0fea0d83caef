// Runtime stand-in (see README): the attributes the generated code puts on classes, members and fields. They only
// record what they are given.
using System;

namespace Sybase.PowerBuilder
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBGroupAttribute : Attribute
	{
		public readonly object[] Args;
		public PBGroupAttribute(params object[] args) { Args = args; }
		public string Name => Args.Length > 0 ? Args[0] as string : null;
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBFunctionAttribute : Attribute
	{
		public readonly object[] Args;
		public PBFunctionAttribute(params object[] args) { Args = args; }
		public string Name { get; set; }
		public string PBName { get; set; }
		public PBFunctionType FunctionType { get; set; }
		public PBFunctionType Type { get; set; }
		public PBModifier AccessModifier { get; set; }
		public PBModifier Modifier { get; set; }
		public bool ModifierSpecified { get; set; }
		public bool IsIndexingFunction { get; set; }
		public int ReturnArrayDims { get; set; }
		public string legacyName { get; set; }
		public PBModifier accessModifier { get; set; }
		public PBModifier modifier { get; set; }
		public PBFunctionType accessLevel { get; set; }
		public PBFunctionType functionType { get; set; }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBVariableAttribute : Attribute
	{
		public readonly object[] Args;
		public PBVariableAttribute(params object[] args) { Args = args; }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBEventAttribute : Attribute
	{
		public readonly string Name;
		public PBEventAttribute(string name) { Name = name; }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBArrayAttribute : Attribute
	{
		public readonly Type ElementType;
		public readonly int[] Bounds;
		public PBArrayAttribute(Type elementType, params int[] bounds) { ElementType = elementType; Bounds = bounds; }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBFieldInfoCollectionAttribute : Attribute { public PBFieldInfoCollectionAttribute(object[] info) { } }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBReadOnlyAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBConstantAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBRegisterAttribute : Attribute { public PBRegisterAttribute(string name) { } }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBRegisterEventAttribute : Attribute { public PBRegisterEventAttribute(string name) { } }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class PBEventTokenAttribute : Attribute { public PBEventTokenAttribute(PBEventTokens token) { } }
}
