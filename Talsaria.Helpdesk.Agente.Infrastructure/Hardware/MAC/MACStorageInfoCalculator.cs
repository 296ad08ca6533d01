/*
 * Computes total, used and free storage by summing the sizes of the storage units the storage
 * parser reports. For each unit, the disk details looked up by its BSD name decide whether it
 * counts: units marked removable are left out of both sums.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Domain.Hardware;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC;

public class MACStorageInfoCalculator : IMACStorageInfoCalculator
{
    #region Private Fields

    private readonly IMACDiskUtilInfoParser _macDiskUtilInfoParser;
    private readonly IMACStorageDataTypeParser _macStorageDataTypeParser;

    #endregion Private Fields

    #region Public Constructors

    public MACStorageInfoCalculator(IMACDiskUtilInfoParser macDiskUtilInfoParser, IMACStorageDataTypeParser macStorageDataTypeParser)
    {
        ArgumentNullException.ThrowIfNull(macDiskUtilInfoParser);
        ArgumentNullException.ThrowIfNull(macStorageDataTypeParser);

        _macDiskUtilInfoParser = macDiskUtilInfoParser;
        _macStorageDataTypeParser = macStorageDataTypeParser;
    }

    #endregion Public Constructors

    #region Public Methods

    public SystemStorage GetSystemStorage()
    {
        ulong total = 0;
        ulong used;
        ulong free = 0;

        IEnumerable<MACStorageDataType> storageUnits = _macStorageDataTypeParser.ParseStorageUnits(removeMounts: true);
        foreach (MACStorageDataType storageUnit in storageUnits)
        {
            MACDiskUtilInfo diskUtilInfo = _macDiskUtilInfoParser.ParseData(storageUnit.BSDName);
            // Removable units add nothing, so with no units, or only removable ones, all three
            // figures are zero.
            if (!diskUtilInfo.IsRemovable)
            {
                total += storageUnit.TotalSpace;
                free += storageUnit.FreeSpace;
            }
        }

        // Used space is derived rather than read. For example, 500,000 total and 120,000 free
        // bytes give 380,000 used. This ulong subtraction relies on the summed free space not
        // exceeding the summed total.
        used = total - free;

        return new SystemStorage(total, used, free);
    }

    #endregion Public Methods
}
