/*
 * Platform-neutral map contract that takes arguments, views and screens as object. It positions
 * and centres the map, places image pins with a name, team code and RGB colour, and clears pins
 * and popups.
 */
using PCRCore.DTO;

namespace PCRCore.Interfaces
{
    public interface IMapa
    {
        void Carrega(object args, bool overrideDelegate, object tela);
        object ConfigurarMapa(object view);
        CoordenadaDTO PosicionaMapa(CoordenadaDTO coordenada);
        CoordenadaDTO PosicionaImagemNoMapa(CoordenadaDTO coordenada,
            string imagemPath,
            object tela,
            int index,
            string nome,
            int codEquipe,
            byte corR,
            byte corG,
            byte corB);
        void AjustaCentralizacaoMapa(CoordenadaDTO coordenada, double fator = 0.015);
        void LimparMapa();
        void RemoveAllPins();
        void RemovePopups();
    }
}
