/*
 * Reformats an EditText's text after every edit. It keeps only the digits and lays them into the
 * mask, where each '#' takes the next digit and any other character is copied as-is.
 */
using System.Linq;
using StringBuilder = System.Text.StringBuilder;
using Android.Text;
using Android.Widget;
using Java.Lang;

namespace Utils
{
    /// <summary>
    /// Aplica uma máscara (# = dígito) ao texto digitado no campo.
    /// </summary>
    public class Mascara : Object, ITextWatcher
    {
        private readonly EditText campo;
        private readonly string mascara;
        /// <summary>
        /// Blocks re-entry. Assigning campo.Text below raises AfterTextChanged again, and this flag
        /// makes that nested call return at once.
        /// </summary>
        private bool atualizando;

        public Mascara(EditText campo, string mascara)
        {
            this.campo = campo;
            this.mascara = mascara;
        }

        public void AfterTextChanged(IEditable s)
        {
            if (atualizando)
            {
                return;
            }

            string digitos = new string(campo.Text.Where(char.IsDigit).ToArray());
            StringBuilder texto = new StringBuilder();
            int i = 0;
            // Stops as soon as the digits run out, so a literal is written only when a digit
            // follows it. With mask "##/####", digits "123" give "12/3", and digits "12" give just
            // "12".
            foreach (char c in mascara)
            {
                if (i >= digitos.Length)
                {
                    break;
                }
                texto.Append(c == '#' ? digitos[i++] : c);
            }

            atualizando = true;
            campo.Text = texto.ToString();
            // Puts the cursor at the end of the rebuilt text.
            campo.SetSelection(texto.Length);
            atualizando = false;
        }

        public void BeforeTextChanged(ICharSequence s, int start, int count, int after)
        {
        }

        public void OnTextChanged(ICharSequence s, int start, int before, int count)
        {
        }
    }
}
