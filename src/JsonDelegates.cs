/*
 * Signatures for exporting objects to a JsonWriter, mapping input values, and creating
 * IJsonWrapper objects, plus per-member reflection metadata.
 */
using System;
using System.Reflection;

internal delegate void ExporterFunc(object obj, JsonWriter writer);

public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

internal delegate object ImporterFunc(object input);

public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

public delegate IJsonWrapper WrapperFactory();

internal struct PropertyMetadata
{
	public MemberInfo Info;
	public bool IsField;
	public Type Type;
}
