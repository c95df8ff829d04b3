using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// The tables and queries of the symbol table; DeclarationSymbolTable adds the registration and
/// rewrite passes.
/// </summary>
internal abstract class SymbolTableBase
{
	/// <summary>
	/// The variables (locals, parameters, loop and catch variables) known in the open scopes.
	/// </summary>
	protected List<KnownVariable> AllowedParents { get; } = new List<KnownVariable>();

	/// <summary>
	/// The namespaces and types known by simple name.
	/// </summary>
	protected Dictionary<string, List<KnownVariable>> AllowedParentsByName { get; } = new Dictionary<string, List<KnownVariable>>();

	/// <summary>
	/// The namespaces and types known, keyed by the namespace (or "namespace.Outer") they are in.
	/// </summary>
	protected Dictionary<string, List<KnownVariable>> AllowedParentsByNamespace { get; } = new Dictionary<string, List<KnownVariable>>();

	/// <summary>
	/// The member declarations, keyed by the namespace (or "namespace.Type") they are in.
	/// </summary>
	protected Dictionary<string, List<DeclarationUC>> DeclarationsByType { get; } = new Dictionary<string, List<DeclarationUC>>();

	/// <summary>
	/// The member declarations other than locals, keyed by name.
	/// </summary>
	protected Dictionary<string, List<DeclarationUC>> DeclarationsByName { get; } = new Dictionary<string, List<DeclarationUC>>();

	/// <summary>
	/// The types of the folder, keyed by package and nesting path ("pkg.Outer.Inner").
	/// </summary>
	private readonly Dictionary<string, SymbolInfo> typesByKey = new Dictionary<string, SymbolInfo>();

	/// <summary>
	/// The field entries by owner key, rebuilt when the number of entries changes.
	/// </summary>
	private Dictionary<string, List<KnownVariable>> fieldsByOwner = new Dictionary<string, List<KnownVariable>>();

	private int fieldsIndexedCount = -1;

	/// <summary>
	/// Symbol information of the type being converted, or null outside a type.
	/// </summary>
	public SymbolInfo CurrentTypeInfo => typesByKey.TryGetValue(CurrentTypeKey, out SymbolInfo info) ? info : null;

	/// <summary>
	/// The key of the type being converted: its package and nesting path.
	/// </summary>
	internal static string CurrentTypeKey => Qualify(ConversionContext.Instance.CurrentNamespace, ConversionContext.Instance.CurrentTypePath);

	/// <summary>
	/// Empties all the tables.
	/// </summary>
	protected void ResetTables()
	{
		AllowedParents.Clear();
		AllowedParentsByName.Clear();
		AllowedParentsByNamespace.Clear();
		DeclarationsByType.Clear();
		DeclarationsByName.Clear();
		typesByKey.Clear();
		fieldsIndexedCount = -1;
	}

	/// <summary>
	/// True when the name is already registered as a variable in an open scope.
	/// </summary>
	protected bool IsKnownName(string name)
	{
		return AllowedParents.Exists(allowedParent => allowedParent.Name == name);
	}

	/// <summary>
	/// The variable of that name in the open scopes, or null.
	/// </summary>
	internal KnownVariable FindVariable(string name)
	{
		return AllowedParents.FindLast(allowedParent => allowedParent.Name == name);
	}

	/// <summary>
	/// Replaces the imported simple names on the line, using a map filled from the import lines:
	/// each key used as a name (not after '.') is replaced by its value.
	/// </summary>
	public void ReplaceImportedNames(ref string line, Dictionary<string, string> importMap)
	{
		foreach (KeyValuePair<string, string> import in importMap)
		{
			if (import.Key == import.Value)
				continue;
			List<int> uses = PositionHelper.FindUses(line, import.Key, null);
			for (int i = uses.Count - 1; i >= 0; i--)
				line = line.Remove(uses[i], import.Key.Length).Insert(uses[i], import.Value);
		}
	}

	/// <summary>
	/// Rewrites the symbol uses on the line that follow the "new T(...)" rewrite of RewriteObjectCreations: in a
	/// method, "Outer.this" becomes the outer instance and a nested type used by its simple name
	/// gets its nesting path ("Inner.X" gives "Outer.Inner.X"), since Python only knows a nested
	/// class through its outer class.
	/// </summary>
	public void RewriteNestedTypeReferences(ref string line, bool isDeclaration)
	{
		SymbolInfo current = CurrentTypeInfo;
		if (current == null || !ConversionContext.Instance.InMethod)
			return;

		List<int> names = PositionHelper.FindUses(line, null, null);
		for (int i = names.Count - 1; i >= 0; i--)
		{
			int start = names[i];
			string name = PositionHelper.IdentifierAt(line, start);
			int after = PositionHelper.SkipSpaces(line, start + name.Length);
			SymbolInfo type = FindType(name, current);
			if (type == null)
				continue;
			if (after + 5 <= line.Length && string.CompareOrdinal(line, after, ".this", 0, 5) == 0 && !PositionHelper.IsIdentifierPart(line, after + 5))
			{
				string outerInstance = OuterInstanceFor(type);
				if (outerInstance != null)
					line = line.Remove(start, after + 5 - start).Insert(start, outerInstance);
			}
			else if (type.Outer != null && (after >= line.Length || line[after] != '('))
			{
				line = line.Remove(start, name.Length).Insert(start, type.Path);
			}
		}
	}

	/// <summary>
	/// Rewrites "new T(...)" for known types in a method: a nested type gets its nesting path and an
	/// inner class gets the outer instance as its first argument.
	/// </summary>
	public void RewriteObjectCreations(ref string line, bool isDeclaration)
	{
		SymbolInfo current = CurrentTypeInfo;
		if (current == null || !ConversionContext.Instance.InMethod)
			return;

		List<int> newKeywords = PositionHelper.FindUses(line, "new", null);
		for (int i = newKeywords.Count - 1; i >= 0; i--)
		{
			int nameStart = PositionHelper.SkipSpaces(line, newKeywords[i] + LanguageKeywords.NewKeyword.Length);
			string name = PositionHelper.QualifiedNameAt(line, nameStart);
			SymbolInfo type = name.Length > 0 ? FindType(name, current) : null;
			if (type == null)
				continue;
			int index = PositionHelper.SkipSpaces(line, nameStart + name.Length);
			if (index < line.Length && line[index] == '<')
				index = PositionHelper.SkipSpaces(line, Brackets.IndexOfClosingAngleBracket(line, index) + 1);
			string outerInstance = type.IsInnerClass ? OuterInstanceFor(type.Outer) : null;
			if (outerInstance != null && index > nameStart && index < line.Length && line[index] == '(')
			{
				int next = PositionHelper.SkipSpaces(line, index + 1);
				bool hasArguments = next < line.Length && line[next] != ')';
				line = line.Insert(index + 1, outerInstance + (hasArguments ? ", " : ""));
			}
			if (type.Outer != null && name.IndexOf('.') == -1)
				line = line.Remove(nameStart, name.Length).Insert(nameStart, type.Path);
		}
	}

	/// <summary>
	/// True when the import should name the containing package instead of the member: the import
	/// names a member of a known type.
	/// </summary>
	public bool ImportsTypeMember(string qualifiedImport)
	{
		int lastDot = qualifiedImport.LastIndexOf('.');
		return lastDot > 0 && typesByKey.ContainsKey(qualifiedImport.Substring(0, lastDot));
	}

	/// <summary>
	/// Looks up the symbol information of a type name (simple, nested or qualified) as seen from the
	/// type being converted, or null when it is unknown.
	/// </summary>
	public SymbolInfo FindSymbol(string name, int level = 0)
	{
		return FindType(name, CurrentTypeInfo);
	}

	/// <summary>
	/// Looks up the symbol information of a qualified name, or of a name as FindSymbol finds it; null
	/// when it is unknown.
	/// </summary>
	public SymbolInfo FindQualifiedSymbol(string name, int level = 0)
	{
		return typesByKey.TryGetValue(name, out SymbolInfo info) ? info : FindSymbol(name, level);
	}

	/// <summary>
	/// Records a class: creates its symbol information when it is new, and stores the number of
	/// type parameters and the base-type descriptors. A name given as package and simple name
	/// while a type is open is a type nested in it.
	/// </summary>
	public void RegisterType(string qualifiedClassName, int typeParameterCount, HashSet<BaseTypeDescriptor> baseTypes)
	{
		string key = qualifiedClassName;
		string simpleName = key.Substring(key.LastIndexOf('.') + 1);
		SymbolInfo current = CurrentTypeInfo;
		if (current != null && key == Qualify(ConversionContext.Instance.CurrentNamespace, simpleName))
			key = current.Key + "." + simpleName;
		if (!typesByKey.TryGetValue(key, out SymbolInfo info))
		{
			info = new SymbolInfo(key);
			typesByKey.Add(key, info);
			info.Outer = key.IndexOf('.') > -1 ? TypeByKey(key.Substring(0, key.LastIndexOf('.'))) : null;
			if (info.Outer != null)
				info.Outer.NestedTypes[simpleName] = info;
		}
		info.TypeParameterCount = typeParameterCount;
		if (baseTypes != null)
			info.BaseTypes.UnionWith(baseTypes);
	}

	/// <summary>
	/// Gives the outer or base type descriptor of the type typeKey in the package, or null.
	/// </summary>
	public BaseTypeDescriptor FindBaseType(string packageName, string typeKey)
	{
		if (typesByKey.TryGetValue(Qualify(packageName, typeKey), out SymbolInfo info))
		{
			foreach (BaseTypeDescriptor baseType in info.BaseTypes)
				return baseType;
		}
		return null;
	}

	/// <summary>
	/// True when the name is a known enum type.
	/// </summary>
	public bool IsEnumType(string typeName)
	{
		SymbolInfo info = FindSymbol(typeName);
		return info != null && info.Kind == TypeDeclarationKind.EnumType;
	}

	/// <summary>
	/// True when the method being converted must be renamed; gives the new name.
	/// </summary>
	public bool TryGetCurrentMethodRename(out string newName)
	{
		return TryGetCurrentMethodRename(out newName, out _);
	}

	/// <summary>
	/// True when the method being converted is renamed (see MethodRename) or a kind was recorded
	/// for it; gives the new name (else the name kept) and the kind.
	/// </summary>
	public bool TryGetCurrentMethodRename(out string newName, out TypeKind kind)
	{
		string methodName = ConversionContext.Instance.MethodName;
		string renamed = ConversionContext.Instance.InConstructor ? null : MethodRename(CurrentTypeInfo, methodName);
		bool hasKind = TryGetMember(methodName, out newName, out kind);
		if (renamed != null)
			newName = renamed;
		return hasKind || renamed != null;
	}

	/// <summary>
	/// The number of methods with this name in the type being converted (overload count).
	/// </summary>
	public int CountOverloads(string methodName)
	{
		SymbolInfo info = CurrentTypeInfo;
		return info == null ? 0 : info.Declarations.FindAll(declaration => declaration.Info.IsCallable && !declaration.IsConstructor && declaration.Info.Name == methodName).Count;
	}

	/// <summary>
	/// Drops the variables registered at block depth depth or deeper, when their scope closes.
	/// </summary>
	public void DropVariablesFromDepth(int depth)
	{
		PositionHelper.Shift(depth, AllowedParents);
		AllowedParents.RemoveAll(allowedParent => allowedParent.Position == -1);
	}

	/// <summary>
	/// True when a kind was recorded for the member, which RegisterTypeKind never does: gives its
	/// name (Java names are kept) and the kind None, and answers false.
	/// </summary>
	public bool TryGetMember(string name, out string newName, out TypeKind kind)
	{
		newName = name;
		kind = TypeKind.None;
		return false;
	}

	/// <summary>
	/// Enters a type declaration (called by the context, after the type is pushed): records the
	/// type under its key with its kind and modifiers.
	/// </summary>
	internal void EnterType(string key, TypeDeclarationKind kind, bool isStatic, int typeParameterCount, HashSet<BaseTypeDescriptor> baseTypes)
	{
		RegisterType(key, typeParameterCount, baseTypes);
		SymbolInfo info = typesByKey[key];
		info.Kind = kind;
		info.IsStatic = isStatic;
		// A non-static class nested in a class or enum holds an instance of its outer type.
		info.IsInnerClass = info.Outer != null && !isStatic && kind == TypeDeclarationKind.ClassType && info.Outer.Kind != TypeDeclarationKind.InterfaceType;
	}

	/// <summary>
	/// The symbol information under a type key, or null.
	/// </summary>
	internal SymbolInfo TypeByKey(string key)
	{
		return typesByKey.TryGetValue(key, out SymbolInfo info) ? info : null;
	}

	/// <summary>
	/// The fields (entries made by AddDeclaredType) declared in the type.
	/// </summary>
	internal List<KnownVariable> FieldsOf(SymbolInfo type)
	{
		int count = 0;
		foreach (List<KnownVariable> entries in AllowedParentsByNamespace.Values)
			count += entries.Count;
		if (count != fieldsIndexedCount)
		{
			fieldsByOwner = new Dictionary<string, List<KnownVariable>>();
			foreach (List<KnownVariable> entries in AllowedParentsByNamespace.Values)
			{
				foreach (KnownVariable entry in entries)
				{
					if (!fieldsByOwner.TryGetValue(entry.OwnerKey, out List<KnownVariable> fields))
						fieldsByOwner.Add(entry.OwnerKey, fields = new List<KnownVariable>());
					fields.Add(entry);
				}
			}
			fieldsIndexedCount = count;
		}
		return fieldsByOwner.TryGetValue(type.Key, out List<KnownVariable> found) ? found : new List<KnownVariable>();
	}

	/// <summary>
	/// Rewrites the uses of a member of the type being converted (or of a base or outer type) in a
	/// method: an instance member gets "self." (or the outer instance), a static one its class path.
	/// A field is left alone where a local or parameter of the same name shadows it.
	/// </summary>
	internal void ReplaceMemberUses(ref string text, string name, bool isCall, MainPass context)
	{
		if (context == null || !context.InMethod || text.IndexOf(name, System.StringComparison.Ordinal) == -1 || (!isCall && IsKnownName(name)))
			return;
		string qualifier = MemberQualifier(name, isCall, out SymbolInfo owner);
		if (qualifier == null)
			return;
		string newName = (isCall ? MethodRename(owner, name) : null) ?? name;
		List<int> uses = PositionHelper.FindUses(text, name, isCall);
		for (int i = uses.Count - 1; i >= 0; i--)
			text = text.Remove(uses[i], name.Length).Insert(uses[i], qualifier + "." + newName);
	}

	/// <summary>
	/// Renames the call "receiver.name(" whose name starts at index when the receiver's type (the
	/// current type for "this", or a known variable's, field's or type's) renames the method; true
	/// when the text was changed.
	/// </summary>
	internal bool RenameMethodAccess(ref string text, string name, int index)
	{
		if (string.CompareOrdinal(text, index, name, 0, name.Length) != 0 || PositionHelper.IsIdentifierPart(text, index + name.Length))
			return false;
		int after = PositionHelper.SkipSpaces(text, index + name.Length);
		string receiver = ReceiverReader.GetReceiver(text, index);
		if (after >= text.Length || text[after] != '(' || receiver.Length == 0)
			return false;
		SymbolInfo type;
		if (receiver == Keyword.This || receiver == "self")
			type = CurrentTypeInfo;
		else if (ExpressionTypes.TryGetExpressionType(receiver, out string typeName, out _, out string arraySuffix, false, false))
			type = arraySuffix.Length == 0 ? FindSymbol(typeName) : null;
		else
			type = FindSymbol(receiver);
		string renamed = MethodRename(type, name);
		if (renamed == null)
			return false;
		text = text.Remove(index, name.Length).Insert(index, renamed);
		return true;
	}

	/// <summary>
	/// The Python name of the method name of type when a field of the same name is visible in the
	/// type (a Python instance attribute would hide the method): name + "_"; null otherwise, and
	/// when a method of that name has a parameter of that name too (the header rewrite would
	/// rename the parameter with it).
	/// </summary>
	internal string MethodRename(SymbolInfo type, string name)
	{
		if (type == null || name.Length == 0 || FindMemberOwner(type, name, false, 0, out _) == null)
			return null;
		bool isMethod = false;
		foreach (SymbolInfo member in Hierarchy(type, 0))
		{
			foreach (DeclarationUC declaration in member.Declarations)
			{
				if (declaration.Info.Name != name || !declaration.Info.IsCallable || declaration.IsConstructor)
					continue;
				if (declaration.Parameters != null && declaration.Parameters.Exists(parameter => parameter.Name == name))
					return null;
				isMethod = true;
			}
		}
		return isMethod ? name + "_" : null;
	}

	/// <summary>
	/// The qualifier a use of the member name needs in the type being converted, or null when no
	/// type in scope declares it: a type and its bases are searched before its outer types; owner
	/// gets the declaring type.
	/// </summary>
	internal string MemberQualifier(string name, bool isCall, out SymbolInfo owner)
	{
		bool instanceReachable = true;
		int hops = 0;
		for (SymbolInfo type = CurrentTypeInfo; type != null; type = type.Outer, hops++)
		{
			owner = FindMemberOwner(type, name, isCall, 0, out bool isStatic);
			if (owner != null)
			{
				if (isStatic)
					return owner.Path;
				return instanceReachable ? OuterChain(hops) : null;
			}
			instanceReachable = instanceReachable && type.IsInnerClass;
		}
		owner = null;
		return null;
	}

	/// <summary>
	/// The expression for the instance of type target seen from the type being converted: "self"
	/// in target itself, else the chain of outer instances; null when there is none.
	/// </summary>
	internal string OuterInstanceFor(SymbolInfo target)
	{
		int hops = 0;
		for (SymbolInfo type = CurrentTypeInfo; type != null; type = type.Outer, hops++)
		{
			if (type == target || DerivesFrom(type, target, 0))
				return OuterChain(hops);
			if (!type.IsInnerClass)
				return null;
		}
		return null;
	}

	/// <summary>
	/// The top-level type of the folder that the simple name means in the file being converted,
	/// as Java finds it: a single-type import ("pkg.Type"), the file's package, then a wildcard
	/// import ("pkg.*"); null when there is none.
	/// </summary>
	internal SymbolInfo ImportedType(string name, List<string> imports)
	{
		List<string> keys = imports.FindAll(import => import.EndsWith("." + name, System.StringComparison.Ordinal));
		keys.Add(Qualify(ConversionContext.Instance.CurrentNamespace, name));
		keys.AddRange(imports.FindAll(import => import.EndsWith(".*", System.StringComparison.Ordinal)).ConvertAll(import => import.Replace("*", name)));
		foreach (string key in keys)
		{
			if (TypeByKey(key) is SymbolInfo type && type.Outer == null && !string.IsNullOrEmpty(type.Module))
				return type;
		}
		return null;
	}

	/// <summary>
	/// The packages whose members the type being converted may use unqualified: its own, and
	/// those of the bases of it and of its outer types.
	/// </summary>
	internal List<string> MemberPackages()
	{
		List<string> packages = new List<string> { ConversionContext.Instance.CurrentNamespace };
		for (SymbolInfo outer = CurrentTypeInfo; outer != null; outer = outer.Outer)
		{
			foreach (SymbolInfo type in Hierarchy(outer, 0))
			{
				string packageName = type.Key.Substring(0, System.Math.Max(type.Key.Length - type.Path.Length - 1, 0));
				if (!packages.Contains(packageName))
					packages.Add(packageName);
			}
		}
		return packages;
	}

	/// <summary>
	/// True when a top-level type of the folder is in the package.
	/// </summary>
	internal bool IsFolderPackage(string packageName)
	{
		foreach (SymbolInfo type in typesByKey.Values)
		{
			if (type.Outer == null && type.Key == Qualify(packageName, type.Name))
				return true;
		}
		return false;
	}

	/// <summary>
	/// True when the type being converted extends a class of the folder.
	/// </summary>
	internal bool ExtendsFolderClass => CurrentTypeInfo is SymbolInfo current && BaseNamesOf(current).Exists(name => FindType(name, current.Outer ?? current) is SymbolInfo baseType && baseType != current && baseType.Kind == TypeDeclarationKind.ClassType);

	/// <summary>
	/// Finds a type by simple, nested or qualified name as seen from the type from: its nested
	/// types and those of its outer types, then the types of the package, then any type.
	/// </summary>
	internal SymbolInfo FindType(string name, SymbolInfo from)
	{
		name = DeclarationParser.StripGenericArguments(name).Trim();
		if (name.Length == 0)
			return null;
		if (name.IndexOf('.') > -1)
		{
			string packageName = ConversionContext.Instance.CurrentNamespace;
			SymbolInfo qualified = TypeByKey(name) ?? TypeByKey(Qualify(packageName, name));
			if (qualified != null)
				return qualified;
			if (packageName.Length > 0 && name.StartsWith(packageName + ".", System.StringComparison.Ordinal))
				return FindType(name.Substring(packageName.Length + 1), from);
			SymbolInfo first = FindType(name.Substring(0, name.IndexOf('.')), from);
			foreach (string part in name.Substring(name.IndexOf('.') + 1).Split('.'))
			{
				if (first == null || !first.NestedTypes.TryGetValue(part, out first))
					return null;
			}
			return first;
		}
		for (SymbolInfo type = from; type != null; type = type.Outer)
		{
			if (type.Name == name)
				return type;
			if (type.NestedTypes.TryGetValue(name, out SymbolInfo nested))
				return nested;
		}
		SymbolInfo inPackage = TypeByKey(Qualify(ConversionContext.Instance.CurrentNamespace, name));
		if (inPackage != null)
			return inPackage;
		foreach (SymbolInfo info in typesByKey.Values)
		{
			if (info.Name == name && info.Outer == null)
				return info;
		}
		return null;
	}

	/// <summary>
	/// "self" for 0 hops, else the outer instance (the constructor's parameter inside a
	/// constructor, the field elsewhere) followed by one more outer instance per further hop.
	/// </summary>
	private static string OuterChain(int hops)
	{
		if (hops == 0)
			return "self";
		string chain = ConversionContext.Instance.InConstructor ? JavaConstructs.OuterInstanceParameter : "self." + JavaConstructs.OuterInstanceParameter;
		for (int i = 1; i < hops; i++)
			chain += "." + JavaConstructs.OuterInstanceParameter;
		return chain;
	}

	/// <summary>
	/// The type (type itself or one of its bases) that declares the member, or null.
	/// </summary>
	private SymbolInfo FindMemberOwner(SymbolInfo type, string name, bool isCall, int depth, out bool isStatic)
	{
		isStatic = false;
		foreach (DeclarationUC declaration in type.Declarations)
		{
			if (declaration.Info.Name == name && declaration.Info.IsCallable == isCall && !declaration.IsConstructor)
			{
				isStatic = declaration.IsStatic || type.Kind == TypeDeclarationKind.InterfaceType && !isCall;
				return type;
			}
		}
		if (!isCall)
		{
			foreach (KnownVariable field in FieldsOf(type))
			{
				if (field.Name == name)
				{
					isStatic = field.IsStatic || type.Kind == TypeDeclarationKind.InterfaceType;
					return type;
				}
			}
		}
		if (depth < 20)
		{
			foreach (string baseTypeName in BaseNamesOf(type))
			{
				SymbolInfo baseType = FindType(baseTypeName, type.Outer ?? type);
				SymbolInfo owner = baseType == null || baseType == type ? null : FindMemberOwner(baseType, name, isCall, depth + 1, out isStatic);
				if (owner != null)
					return owner;
			}
		}
		return null;
	}

	/// <summary>
	/// True when type has target among its bases, directly or further up.
	/// </summary>
	private bool DerivesFrom(SymbolInfo type, SymbolInfo target, int depth)
	{
		if (depth > 20)
			return false;
		foreach (string baseTypeName in BaseNamesOf(type))
		{
			SymbolInfo baseType = FindType(baseTypeName, type.Outer ?? type);
			if (baseType != null && baseType != type && (baseType == target || DerivesFrom(baseType, target, depth + 1)))
				return true;
		}
		return false;
	}

	/// <summary>
	/// The type and its bases, further up too.
	/// </summary>
	private List<SymbolInfo> Hierarchy(SymbolInfo type, int depth)
	{
		List<SymbolInfo> types = new List<SymbolInfo> { type };
		foreach (string baseTypeName in BaseNamesOf(type))
		{
			SymbolInfo baseType = FindType(baseTypeName, type.Outer ?? type);
			if (baseType != null && baseType != type && depth < 20)
				types.AddRange(Hierarchy(baseType, depth + 1));
		}
		return types;
	}

	/// <summary>
	/// The names of the base types: those of the class header and those of the base-type
	/// descriptors.
	/// </summary>
	private static List<string> BaseNamesOf(SymbolInfo type)
	{
		List<string> names = new List<string>(type.BaseTypeNames);
		foreach (BaseTypeDescriptor baseType in type.BaseTypes)
			names.Add(baseType.Name);
		return names;
	}

	/// <summary>
	/// "package.name", or name when there is no package.
	/// </summary>
	internal static string Qualify(string packageName, string name)
	{
		return packageName.Length == 0 ? name : name.Length == 0 ? packageName : packageName + "." + name;
	}
} //End of class SymbolTableBase
