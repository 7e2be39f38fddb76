/*
 * RecyclerView adapter that lists volunteer phone numbers, one card per distinct number. The
 * constructor groups VoluntarioDTO entries by a "(DDD) Celular" string and joins the Central
 * values of each group with newlines, storing the results as pairs. OnCreateViewHolder inflates
 * the card, and OnBindViewHolder copies one pair into its two text views.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using PCRCore.DTO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PCRDroid.Interface.Fragments.Adapters
{
    public class AdapterPrincipal : RecyclerView.Adapter
    {

        class AdapterPrincipalViewHolder : RecyclerView.ViewHolder
        {
            public TextView TvFone { get; set; }

            public TextView TvCentral { get; set; }

            public AdapterPrincipalViewHolder(View itemView) : base(itemView)
            {
                TvFone = itemView.FindViewById<TextView>(Resource.Id.tvFone);
                TvCentral = itemView.FindViewById<TextView>(Resource.Id.tvCentral);
            }
        }
        #region Atributos
        /// <summary>
        /// Item1 is the formatted phone number and Item2 the newline-joined centrals; the list is
        /// filled once and never changed.
        /// </summary>
        private readonly List<Tuple<string, string>> informacoes;
        #endregion

        public override int ItemCount => informacoes.Count;

        public AdapterPrincipal(List<VoluntarioDTO> cadastros)
        {
            // Two volunteers with DDD "11", Celular "9999" and Centrals "A" and "B" become one row
            // ("(11) 9999", "A\nB"). A null DDD or Celular becomes an empty part, as in "() 9999".
            // While the joined text is still empty the separator is skipped, so a leading empty
            // Central leaves no blank first line. A null list throws.
            IEnumerable<Tuple<string, string>> dadosRecycler =
                cadastros.GroupBy(v => $"({v.DDD?.Trim()}) {v.Celular?.Trim()}")
                          .Select(g =>
                                new
                                {
                                    telefone = g.Key,
                                    centrais = g.Select(v => v.Central?.Trim())
                                                 .Aggregate((atual, proxima) => atual != ""
                                                     ? $"{atual}\n{proxima}"
                                                     : proxima)
                                })
                          .Select(c => new Tuple<string, string>(c.telefone, c.centrais));

            informacoes = new List<Tuple<string, string>>(dadosRecycler);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Works only with holders built by OnCreateViewHolder below, since the cast expects
            // that type.
            AdapterPrincipalViewHolder holderPrincipal = (AdapterPrincipalViewHolder)holder;
            holderPrincipal.TvFone.Text = informacoes[position].Item1;
            holderPrincipal.TvCentral.Text = informacoes[position].Item2;

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            LayoutInflater inflater = LayoutInflater.From(parent.Context);
            View view = inflater.Inflate(Resource.Layout.CardViewVoluntario, parent, false);
            return new AdapterPrincipalViewHolder(view);


        }
    }
}
