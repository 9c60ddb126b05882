/*
 * Asset and device pairing requests; each class only binds a shared Gems.Client base request to a
 * route and verb. Force-unpairing and the two listing requests sit under /enterprise/gproduction,
 * while try-pair, unpair, pulse and send-device-message sit under /edge/gproduction.
 */
using System.Collections.Generic;
using Gems.Client;
using ServiceStack;

namespace Gems.Enterprise.gProduction.DTO
{
    [Route("/enterprise/gproduction/force-asset-unpairing", "POST")]
    class gProductionForceAssetUnPairing : ForceAssetUnPairing
    {

    }

    [Route("/enterprise/gproduction/force-device-unpairing", "POST")]
    class gProductionForceDeviceUnPairing : ForceDeviceUnPairing
    {

    }

    [Route("/enterprise/gproduction/get-asset-pairings", "GET")]
    class gProductionGetAssetPairings : GetAssetPairings, IReturn<List<AssetSessionPairing>>
    {

    }

    [Route("/enterprise/gproduction/get-paired-devices", "GET")]
    class gProductionGetPairedDevices : GetPairedDevices, IReturn<List<PairedDevice>>
    {

    }

    /// <summary>
    /// The result comes back as an AssetPairingResult.
    /// </summary>
    [Route("/edge/gproduction/try-pair-asset", "POST")]
    class gProductionTryPairToAsset : TryPairToAsset, IReturn<AssetPairingResult>
    {

    }

    [Route("/edge/gproduction/unpair-asset", "POST")]
    class gProductionUnPairFromAsset : UnPairFromAsset
    {

    }

    /// <summary>
    /// Returns a bool, so a typed client reads the pulse outcome as true or false.
    /// </summary>
    [Route("/edge/gproduction/pulse-pair-asset", "POST")]
    class gProductionPulseAssetPairing : PulseAssetPairing, IReturn<bool>
    {
    
    }

    [Route("/edge/gproduction/send-device-message", "POST")]
    class gProductionSendDeviceMessage : SendDeviceMessage
    {

    }
}
