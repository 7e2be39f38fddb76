/*
 * Returns a device identifier. It uses Build.Serial and falls back to the secure Android ID when
 * the serial is blank, "unknown" or "0".
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Util;
using PCRCore.Interfaces;
using System;

namespace PCRDroid.Implementacoes.Storage
{
    class EquipamentoIdImpl : IEquipamentoId
    {
        public string GetIdentificadorEquipamento()
        {
            var serial = Build.Serial;

            if (string.IsNullOrWhiteSpace(serial) ||
                serial == "unknown" ||
                serial == "0")
            {
                try
                {
                    var context = Application.Context;
                    serial = Settings.Secure.GetString(context.ContentResolver, Settings.Secure.AndroidId);

                }
                catch (Exception ex)
                {
                    // On failure the warning is logged, and the original serial value, which may
                    // be null, "unknown" or "0", is returned unchanged.
                    Log.Warn("DeviceInfo", "Unable to get id: " + ex.ToString());
                }
            }

            return serial;
        }
    }
}
