/*
 * File helpers for saving: one creates a folder when it is absent, the other writes a string to a
 * file, replacing any earlier contents.
 */
using System.IO;
using UnityEngine;

public static class CreateText
{
	public static void CreateDirectory(string fileName)
	{
		if (Directory.Exists(fileName))
		{
			return;
		}
		Directory.CreateDirectory(fileName);
	}

	public static void WriteText(string fileName, string serializedString)
	{
		StreamWriter streamWriter = File.CreateText(fileName);
		streamWriter.Write(serializedString);
		streamWriter.Dispose();
		streamWriter.Close();
	}
}
