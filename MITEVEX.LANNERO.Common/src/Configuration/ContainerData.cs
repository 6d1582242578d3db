using System;

namespace MITEVEX.LANNERO.Common.Configuration
{
    /// <summary>
    /// A container size as configured. Mixes only carry it (no members are read).
    /// </summary>
    [Serializable]
    public class ContainerData
    {
    }
}
