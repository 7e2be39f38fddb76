/*
 * Adapts a GoogleMap to the IMapa interface. A map reaches the class either through Carrega, which
 * stores the object it is given, or through the ready callback built by ConfigurarMapa. That
 * callback turns on the my-location layer and zoom controls, turns off tilt gestures, stores the
 * map and repositions it to the current camera target. ConfigurarMapa hands the callback out only
 * once a map is already held, and Dispose releases that map and clears the reference.
 */
using System;
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using PCRCore.DTO;
using PCRCore.Interfaces;

namespace PCRDroid.Implementacoes.Mapa
{
    class MapaImpl : IMapa, IDisposable
    {
        /// <summary>
        /// Written by Carrega and by the ready callback, and cleared by Dispose; ConfigurarMapa
        /// checks it to decide whether to return a callback.
        /// </summary>
        private GoogleMap oMap;

        /// <summary>
        /// This is a multicast delegate, and each successful ConfigurarMapa call appends another
        /// copy of the setup action. After two calls, invoking it runs the setup twice.
        /// </summary>
        private Action<GoogleMap> MapReadyAction; 

        public void AjustaCentralizacaoMapa(CoordenadaDTO coordenada, double fator = 0.015)
        {
            throw new NotImplementedException();
        }

        public void Carrega(object args, bool overrideDelegate, object tela)
        {
            // Throws InvalidCastException if args is not a GoogleMap.
            this.oMap = (GoogleMap) args;
        }

        public object ConfigurarMapa(object view)
        {
            void Action(GoogleMap googleMap)
            {
                googleMap.MyLocationEnabled = true;
                googleMap.UiSettings.ZoomControlsEnabled = true;
                googleMap.UiSettings.TiltGesturesEnabled = false;

                oMap = googleMap;

                // The camera target is read when the callback runs, not when ConfigurarMapa is
                // called.
                CoordenadaDTO coordenada = new CoordenadaDTO(googleMap.CameraPosition.Target.Latitude, googleMap.CameraPosition.Target.Longitude);

                PosicionaMapa(coordenada);
            }

            // With no map loaded by Carrega, the caller gets null instead of a callback.
            if (oMap == null)
            {
                return null;
            }

            MapReadyAction += Action;

            return MapReadyAction;
        }

        public void Dispose()
        {
            oMap.Dispose();
            // After disposal, ConfigurarMapa returns null until Carrega supplies another map.
            oMap = null;
        }

        public void LimparMapa()
        {
            throw new NotImplementedException();
        }

        public CoordenadaDTO PosicionaImagemNoMapa(CoordenadaDTO coordenada, string imagemPath, object tela, int index,
            string nome, int codEquipe, byte corR, byte corG, byte corB)
        {
            throw new NotImplementedException();
        }

        public CoordenadaDTO PosicionaMapa(CoordenadaDTO coordenada)
        {
            throw new NotImplementedException();
        }

        public void RemoveAllPins()
        {
            throw new NotImplementedException();
        }

        public void RemovePopups()
        {
            throw new NotImplementedException();
        }
    }
}
