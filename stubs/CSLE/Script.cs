// Stand-in for Script (the C#LightEvil Unity samples' static helper). A script interpreter is not rebuilt:
// compiled classes stand in for the scripts, and Eval calls their static methods by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using CSLE;
using UnityEngine;

public static class Script
{
	static readonly Regex Call = new Regex(@"^\s*([A-Za-z_][\w\.]*)\.([A-Za-z_]\w*)\s*(\(\s*\))?\s*;?\s*$");
	static readonly Dictionary<string, string> mFiles = new Dictionary<string, string>();

	public static CLS_Environment env = new CLS_Environment();

	// A fresh environment with nothing registered or built.
	public static void Reset()
	{
		env = new CLS_Environment();
		mFiles.Clear();
	}

	// Records the source; nothing is compiled. A freshly built script starts with fresh statics, so the
	// compiled class of that name gets new empty collections and nulls in its static fields.
	public static void BuildFile(string fileName, string code)
	{
		mFiles[fileName ?? ""] = code;
		Type type = fileName != null ? FindType(fileName) : null;
		if (type == null) return;
		foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
			if (f.IsLiteral || f.IsInitOnly) continue;
			object v = f.GetValue(null);
			bool fresh = v is System.Collections.ICollection && v.GetType().GetConstructor(Type.EmptyTypes) != null;
			f.SetValue(null, fresh ? Activator.CreateInstance(v.GetType()) : null);
		}
	}

	// Stand-in only: the files given to BuildFile since the last Reset.
	public static IDictionary<string, string> BuiltFiles
	{
		get { return mFiles; }
	}

	// Runs "Class.Method();" (also without ';' or "()"): a parameterless static method of any
	// access level of that class, from any loaded assembly. Returns its result. Anything else
	// is a warning and null.
	public static object Eval(string expr)
	{
		Match m = expr != null ? Call.Match(expr) : null;
		if (m == null || !m.Success) {
			Debug.LogWarning("Script.Eval: only \"Class.Method();\" can run here: " + expr);
			return null;
		}
		string className = m.Groups[1].Value;
		string methodName = m.Groups[2].Value;
		Type type = FindType(className);
		if (type == null) {
			Debug.LogWarning("Script.Eval: no class " + className + " for " + expr);
			return null;
		}
		MethodInfo method = type.GetMethod(methodName,
			BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy,
			null, Type.EmptyTypes, null);
		if (method == null) {
			Debug.LogWarning("Script.Eval: no static method " + className + "." + methodName + "()");
			return null;
		}
		try {
			return method.Invoke(null, null);
		} catch (TargetInvocationException e) {
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			return null;
		}
	}

	static Type FindType(string name)
	{
		Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
		foreach (Assembly a in assemblies) {
			Type t = a.GetType(name, false);
			if (t != null) return t;
		}
		return null;
	}
}
