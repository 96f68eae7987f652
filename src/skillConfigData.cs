/*
 * Serializable class with no fields, only a public parameterless constructor.
 */
using System;

[Serializable]
public class skillConfigData
{
    public skillConfigData()
    {
    }
}
