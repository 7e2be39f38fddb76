/*
 * Platform hook that returns a string identifying the device.
 */
namespace PCRCore.Interfaces
{
    public interface IEquipamentoId
    {
        string GetIdentificadorEquipamento();
    }
}
