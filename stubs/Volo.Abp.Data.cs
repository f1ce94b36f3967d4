/*
 * Stand-in for the ABP package Volo.Abp.Data, which NuGet does not serve here. It holds only what
 * this project calls: the connection string name attribute and the extra-property dictionary.
 */
using System;
using System.Collections.Generic;

namespace Volo.Abp.Data;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
public class ConnectionStringNameAttribute : Attribute
{
    public string Name { get; }

    public ConnectionStringNameAttribute(string name)
    {
        Name = name;
    }
}

public class ExtraPropertyDictionary : Dictionary<string, object>
{
}
