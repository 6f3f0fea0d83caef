// Runtime stand-in (see README): the 4GL's enumerations. Each spelling the generated code uses is one alias of the
// value it names.
using System;
namespace Sybase.PowerBuilder
{
	[Flags] public enum PBModifier
	{
		None = 0,
		NONE = None,
		Default = None,
		DefaultAccess = None,
		PB_UNDEFINED = None,
		Unknown = None,
		Empty = None,
		Automatic = None,
		DEFAULT = None,
		none = None,
		Undefined = None,
		Blank = None,
		DefaultAttr = None,
		empty = None,
		INHERITED = None,
		UNKNOWN = None,
		Public = 1,
		PUBLIC = Public,
		eModPublic = Public,
		PBPublic = Public,
		PublicAccess = Public,
		Global = Public,
		Protected = 2,
		Private = 4,
		PRIVATE = Private,
		PBPrivate = Private,
	}
	public enum PBFunctionType
	{
		Function = 0,
		PBFunction = Function,
		FUNCTION = Function,
		GlobalFunction = Function,
		kUserFunction = Function,
		Global = Function,
		ObjectFunction = Function,
		function = Function,
		PBFUNCTION = Function,
		PublicFunction = Function,
		kGlobalFunction = Function,
		UserFunction = Function,
		GlobalStatic = Function,
		InstanceFunction = Function,
		Method = Function,
		StaticFunction = Function,
		EVENT_FUNCTION = Function,
		GLOBAL_FUNCTION = Function,
		PBGlobal = Function,
		PBObjectFunction = Function,
		PBStatic = Function,
		ProtectedFunction = Function,
		Static = Function,
		UserDefined = Function,
		FUNCTION_GLOBAL = Function,
		GLOBALFUNCTION = Function,
		Groupfunction = Function,
		LongFunction = Function,
		PB_FUNCTION = Function,
		PBDefinedScriptFunction = Function,
		PBGlobalFunction = Function,
		PBORFunction = Function,
		TypeFunction = Function,
		StructureFunc = Function,
		Normal = Function,
		Defined = Function,
		Event = 1,
		UserEvent = Event,
		USEREVENT = Event,
		EventHandler = Event,
		Public = 2,
		PBPublic = Public,
		Instance = 3,
		INSTANCE = Instance,
		Local = Instance,
		Object = Instance,
		User = Instance,
		USER = Instance,
		userobject = Instance,
		userObject = Instance,
		UserObject = Instance,
		Subroutine = 4,
		PBSubroutine = Subroutine,
		SUBROUTINE = Subroutine,
		PBInstanceSub = Subroutine,
		eFunctionLong = 5,
		Return = eFunctionLong,
		External = 6,
		Private = 7,
		Private_ = Private,
		Forward = 8,
		WebMethod = 9,
		WEBSERVICE = WebMethod,
		WebServiceFunction = WebMethod,
		AutoCall = 10,
		Boolean = AutoCall,
		None = AutoCall,
		Other = AutoCall,
		PBInt = AutoCall,
		PBINT = AutoCall,
		PBProperty = AutoCall,
		Struct = AutoCall,
		Unknown = AutoCall,
	}
	public enum PBGroupType
	{
		Structure = 0,
		STRUCTURE = Structure,
		STRUCT = Structure,
		Struct = Structure,
		Serialized = Structure,
		Function = 1,
		FUNCTION = Function,
		PBFunction = Function,
		FunctionGroup = Function,
		Function_Object = Function,
		GlobalFunction = Function,
		STANDALONEFUNCTION = Function,
		UserObject = 2,
		NonVisualObject = UserObject,
		transnonvisualobject = UserObject,
		Class = UserObject,
		NonVisual = UserObject,
		NVO = UserObject,
		NonVisualType = UserObject,
		PB_NVO = UserObject,
		pbgroup_classlib = UserObject,
		PBNonVisualObject = UserObject,
		PowerObject = UserObject,
		Proxy = UserObject,
		SubappUserObject = UserObject,
		User = UserObject,
		UserObj = UserObject,
		VirtualImplementation = UserObject,
		Object = UserObject,
		Interface = UserObject,
		Type = UserObject,
		CSType = UserObject,
		Application = 3,
		Global = 4,
		Default = Global,
		Library = Global,
		LIBRARY = Global,
		Other = Global,
		UserDefinedExternal = 5,
		WebService = 6,
		Service = WebService,
		Web = WebService,
		WEB = WebService,
	}
	public enum VariableTypeKind
	{
		Instance = 0,
		INSTANCE = Instance,
		NonSharedInstance = Instance,
		InstanceVariable = Instance,
		PB_INSTANCEVARIABLE = Instance,
		pbinstance = Instance,
		PublicInstance = Instance,
		Application = 1,
		Structure = 2,
	}
	public enum RuntimeErrorCode
	{
		DivideByZero = 0,
		DivideException = DivideByZero,
		NullObject = 1,
		NullObjectReference = NullObject,
		UnassignedObjectException = NullObject,
		SubscriptOutOfRange = 2,
		ArrayBoundsExceeded = SubscriptOutOfRange,
		IndexOutOfRangeException = SubscriptOutOfRange,
		OutOfRange = SubscriptOutOfRange,
		ExternalFunctionDllNotFound = 3,
		InvalidExternalFunctionCall = 4,
	}
	public enum DataType
	{
		CHARACTER = 0,
		INTEGER = 1,
	}
	/// <summary>
	/// This stub has only Information, Exclamation and StopSign, unlike PowerBuilder's Icon
	/// enumerated type, which also has Question! and None!.
	/// </summary>
	public enum PBIcon
	{
		Information = 0,
		Exclamation = 1,
		StopSign = 2,
		STOPSIGN = StopSign,
	}
	/// <summary>
	/// This stub has only LineMode and StreamMode, unlike PowerBuilder's FileMode enumerated type,
	/// which also has TextMode!.
	/// </summary>
	public enum PBFileMode
	{
		LineMode = 0,
		StreamMode = 1,
	}
	public enum PBFileAccess
	{
		Read = 0,
		Write = 1,
	}
	public enum PBWriteMode
	{
		Append = 0,
		Replace = 1,
	}
	/// <summary>
	/// This stub has no LockRead value, unlike PowerBuilder's FileLock enumerated type, which
	/// offers LockRead! alongside LockReadWrite!, LockWrite! and Shared!.
	/// </summary>
	public enum PBFileLock
	{
		LockReadWrite = 0,
		LockWrite = 1,
		Shared = 2,
	}
	/// <summary>
	/// This stub has only Arrow and HourGlass, unlike PowerBuilder's Pointer enumerated type, which
	/// also has shapes such as Beam!, Cross! and UpArrow!.
	/// </summary>
	public enum PBPointer
	{
		Arrow = 0,
		HourGlass = 1,
		HOURGLASS = HourGlass,
		PB_HOURGLASS = HourGlass,
	}
	public enum FunctionTypeKind
	{
		PublicSubroutine = 0,
	}
	public enum PBRegistryValueType
	{
		String = 0,
	}
	public enum FunctionType
	{
		Public = 0,
	}
	public enum PBArgCallingConvention
	{
		rtbyvaluenoaddr = 0,
		rtbyref = 1,
	}
	public enum PBEventTokens
	{
		None = 0,
	}

	public sealed partial class PBDataType
	{
		public readonly Type ValueType;
		PBDataType(Type t) { ValueType = t; }
		public static readonly PBDataType String = new PBDataType(typeof(PBString));
		public static readonly PBDataType STRING = new PBDataType(typeof(PBString));
		public static readonly PBDataType PBString = new PBDataType(typeof(PBString));
		public static readonly PBDataType StringType = new PBDataType(typeof(PBString));
		public static readonly PBDataType STRING_TYPE = new PBDataType(typeof(PBString));
		public static readonly PBDataType Char_ = new PBDataType(typeof(PBString));
		public static readonly PBDataType Char = new PBDataType(typeof(PBString));
		public static readonly PBDataType PBSTRING = new PBDataType(typeof(PBString));
		public static readonly PBDataType PBStringDataType = new PBDataType(typeof(PBString));
		public static readonly PBDataType CharType = new PBDataType(typeof(PBString));
		public static readonly PBDataType String_type = new PBDataType(typeof(PBString));
		public static readonly PBDataType CHAR = new PBDataType(typeof(PBString));
		public static readonly PBDataType PBStringType = new PBDataType(typeof(PBString));
		public static readonly PBDataType DT_STRING = new PBDataType(typeof(PBString));
		public static readonly PBDataType PBSTRING_TYPE = new PBDataType(typeof(PBString));
		public static readonly PBDataType cString = new PBDataType(typeof(PBString));
		public static readonly PBDataType StringValue = new PBDataType(typeof(PBString));
		public static readonly PBDataType Text = new PBDataType(typeof(PBString));
		public static readonly PBDataType StringDataType = new PBDataType(typeof(PBString));
		public static readonly PBDataType PStr = new PBDataType(typeof(PBString));
		public static readonly PBDataType _CHAR_ = new PBDataType(typeof(PBString));
		public static readonly PBDataType kPBString = new PBDataType(typeof(PBString));
		public static readonly PBDataType StringDT = new PBDataType(typeof(PBString));
		public static readonly PBDataType TypeOfString = new PBDataType(typeof(PBString));
		public static readonly PBDataType ddte_id_char = new PBDataType(typeof(PBString));
		public static readonly PBDataType pbSTRING = new PBDataType(typeof(PBString));
		public static readonly PBDataType String_Type = new PBDataType(typeof(PBString));
		public static readonly PBDataType T_STRING = new PBDataType(typeof(PBString));
		public static readonly PBDataType PBOR_STRING = new PBDataType(typeof(PBString));
		public static readonly PBDataType Long = new PBDataType(typeof(PBLong));
		public static readonly PBDataType LONG = new PBDataType(typeof(PBLong));
		public static readonly PBDataType PBLONG = new PBDataType(typeof(PBLong));
		public static readonly PBDataType PBLong = new PBDataType(typeof(PBLong));
		public static readonly PBDataType LongType = new PBDataType(typeof(PBLong));
		public static readonly PBDataType LONG_TYPE = new PBDataType(typeof(PBLong));
		public static readonly PBDataType cLong = new PBDataType(typeof(PBLong));
		public static readonly PBDataType Int4DT = new PBDataType(typeof(PBLong));
		public static readonly PBDataType PBLongDataType = new PBDataType(typeof(PBLong));
		public static readonly PBDataType DT_LONG = new PBDataType(typeof(PBLong));
		public static readonly PBDataType kPBLong = new PBDataType(typeof(PBLong));
		public static readonly PBDataType LongDataType = new PBDataType(typeof(PBLong));
		public static readonly PBDataType LongValue = new PBDataType(typeof(PBLong));
		public static readonly PBDataType PBLongType = new PBDataType(typeof(PBLong));
		public static readonly PBDataType T_LONG = new PBDataType(typeof(PBLong));
		public static readonly PBDataType Int = new PBDataType(typeof(PBInt));
		public static readonly PBDataType PBINT = new PBDataType(typeof(PBInt));
		public static readonly PBDataType IntType = new PBDataType(typeof(PBInt));
		public static readonly PBDataType Int_ = new PBDataType(typeof(PBInt));
		public static readonly PBDataType INT_TYPE = new PBDataType(typeof(PBInt));
		public static readonly PBDataType PBInt = new PBDataType(typeof(PBInt));
		public static readonly PBDataType Integer = new PBDataType(typeof(PBInt));
		public static readonly PBDataType DateTime = new PBDataType(typeof(PBDateTime));
		public static readonly PBDataType DATETIME = new PBDataType(typeof(PBDateTime));
		public static readonly PBDataType PBDateTime = new PBDataType(typeof(PBDateTime));
		public static readonly PBDataType DateTimeType = new PBDataType(typeof(PBDateTime));
		public static readonly PBDataType PBDateTimeDataType = new PBDataType(typeof(PBDateTime));
		public static readonly PBDataType DateTimeValue = new PBDataType(typeof(PBDateTime));
		public static readonly PBDataType Datetime = new PBDataType(typeof(PBDateTime));
		public static readonly PBDataType DATETIME_TYPE = new PBDataType(typeof(PBDateTime));
		public static readonly PBDataType DT_DATETIME = new PBDataType(typeof(PBDateTime));
		public static readonly PBDataType PBDATETIME = new PBDataType(typeof(PBDateTime));
		public static readonly PBDataType T_DATETIME = new PBDataType(typeof(PBDateTime));
		public static readonly PBDataType DateTimeDataType = new PBDataType(typeof(PBDateTime));
		public static readonly PBDataType Double = new PBDataType(typeof(PBDouble));
		public static readonly PBDataType DOUBLE = new PBDataType(typeof(PBDouble));
		public static readonly PBDataType PBDouble = new PBDataType(typeof(PBDouble));
		public static readonly PBDataType Decimal = new PBDataType(typeof(PBDecimal));
		public static readonly PBDataType DECIMAL_TYPE = new PBDataType(typeof(PBDecimal));
		public static readonly PBDataType DecimalType = new PBDataType(typeof(PBDecimal));
		public static readonly PBDataType PBDecimal = new PBDataType(typeof(PBDecimal));
		public static readonly PBDataType PBNumber = new PBDataType(typeof(PBDecimal));
		public static readonly PBDataType ANY_TYPE = new PBDataType(typeof(PBAny));
		public static readonly PBDataType Other = new PBDataType(typeof(PBAny));
		public static readonly PBDataType PBAny = new PBDataType(typeof(PBAny));
		public static readonly PBDataType _ULONG_ = new PBDataType(typeof(PBULong));
		public static readonly PBDataType PBULong = new PBDataType(typeof(PBULong));
		public static readonly PBDataType BIGINT = new PBDataType(typeof(PBLongLong));
		public static readonly PBDataType PBLongLong = new PBDataType(typeof(PBLongLong));
		public static readonly PBDataType Byte = new PBDataType(typeof(PBByte));
		public static readonly PBDataType PBByte = new PBDataType(typeof(PBByte));
		public static readonly PBDataType Date = new PBDataType(typeof(PBDate));
		public static readonly PBDataType DATE = new PBDataType(typeof(PBDate));
		public static readonly PBDataType PBDate = new PBDataType(typeof(PBDate));
		public static readonly PBDataType Time = new PBDataType(typeof(PBTime));
		public static readonly PBDataType PBTime = new PBDataType(typeof(PBTime));
		public static readonly PBDataType PBUInt = new PBDataType(typeof(PBUInt));
		public static readonly PBDataType PBReal = new PBDataType(typeof(PBReal));
		public static readonly PBDataType Boolean = new PBDataType(typeof(PBBoolean));
		public static readonly PBDataType PBBoolean = new PBDataType(typeof(PBBoolean));
		public static readonly PBDataType Blob = new PBDataType(typeof(PBBlob));
		public static readonly PBDataType PBBlob = new PBDataType(typeof(PBBlob));
		public static implicit operator PBDataType[](PBDataType t) => new[] { t };
		// The SQL data types the generated code names: character data is text, integer data a long.
		public static explicit operator PBDataType(DataType t) => t == DataType.INTEGER ? PBLong : PBString;
		/// <summary>The 4GL type that holds values of a CLR or 4GL type.</summary>
		public static PBDataType Get(Type t)
		{
			if (t == typeof(string) || t == typeof(PBString)) return PBString;
			if (t == typeof(int) || t == typeof(PBLong)) return PBLong;
			if (t == typeof(short) || t == typeof(PBInt)) return PBInt;
			if (t == typeof(long) || t == typeof(PBLongLong)) return PBLongLong;
			if (t == typeof(decimal) || t == typeof(PBDecimal)) return PBDecimal;
			if (t == typeof(double) || t == typeof(PBDouble)) return PBDouble;
			if (t == typeof(bool) || t == typeof(PBBoolean)) return PBBoolean;
			if (t == typeof(DateTime) || t == typeof(PBDateTime)) return PBDateTime;
			if (t == typeof(PBDate)) return PBDate;
			if (t == typeof(PBTime)) return PBTime;
			if (t == typeof(PBUInt)) return PBUInt;
			if (t == typeof(PBULong)) return PBULong;
			if (t == typeof(PBBlob) || t == typeof(byte[])) return PBBlob;
			return PBAny;
		}
		public static PBDataType GetDataType<T>(ref T v) => Get(typeof(T));
		public override string ToString() => ValueType.Name;
	}

}

namespace Sybase.PowerBuilder.DB
{
	/// <summary>
	/// Every name in this stub is an alias of Next, so it has only one direction, unlike
	/// PowerBuilder's FETCH statement, which can also fetch FIRST, PRIOR and LAST.
	/// </summary>
	public enum DBFetchDirection
	{
		Next = 0,
		NEXT = Next,
		Forward = Next,
		NoChange = Next,
		AutoDetect = Next,
		DBFETCH_NEXT = Next,
		FETCH_NEXT = Next,
		NextRow = Next,
		PBDBFORTHEFIRSTROWIFNEEDED = Next,
		PBNext = Next,
		Bulk = Next,
		FetchNext = Next,
		INITIAL = Next,
		NEXT_ROW = Next,
		NextAny = Next,
		NextFetch = Next,
	}
}
