/*
 * Base for per-element style editors: prepares an editable copy of a style and attaches it to the
 * document and the element once, on the first change.
 */
using Plgn_OpenOfficeCalc_Object.ODF.Text;
using System;

namespace Plgn_OpenOfficeCalc_Object.ODF.Styles {
    public abstract class BaseStyle<T> where T : IStyledElement {
        private static readonly Random ran = new Random();

        protected Style style;
        protected string newStyleName;
        protected bool isAddedStyle;
        protected T styledElement;

        public BaseStyle(string styleName, T styledElement, string mask, StyleFamily family,
       string parentStyleName = "") {
            this.styledElement = styledElement;

            int number;
            // Random is not thread-safe, so the shared instance is locked. Next(0, 100000) yields
            // 0 to 99999; for example, mask "tablecell" and 4217 give "g_tablecell_4217".
            lock (ran)
                number = ran.Next(0, 100000);
            newStyleName = string.Format("g_{0}_{1}", mask, number);
            if (string.IsNullOrEmpty(styleName))
                styleName = newStyleName;


            style = styledElement.Document.AutomaticStyles
                .CopyStyle(styleName, family, parentStyleName);
        }

        /// <summary>
        /// isAddedStyle keeps the same style from being added to the automatic styles twice.
        /// </summary>
        protected void AddStyle() {
            if (!isAddedStyle) {
                styledElement.Document.AutomaticStyles.AddStyle(style);
                styledElement.Style = style.Name;
                isAddedStyle = true;
            }
        }
    }
}
