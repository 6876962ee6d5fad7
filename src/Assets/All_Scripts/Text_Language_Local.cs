/*
 * Returns the in-game text for the pause or loss banner and for the quit prompt, in the language
 * reported by Languages.GetLanguage(). Each method switches on that language and picks a fixed
 * string, so the same call gives different text after the language changes. The two methods treat
 * a language outside the switch differently: the status text comes back empty, while the quit
 * prompt falls back to English.
 */
using UnityEngine;

namespace Assets.All_Scripts
{
    public class Text_Language_local
    {

        /// <summary>
        /// Shared instance created when the class is first used, so callers can reach the methods
        /// without building their own object.
        /// </summary>
        public static Text_Language_local Inst = new Text_Language_local();

        /// <summary>
        /// When ver is true the pause text is returned; when false, the text for losing the game.
        /// For example, Russian with ver false gives "Вы проиграли!".
        /// </summary>
        public string Get_Text_StatGame(bool ver)
        {
            // Starts empty and is only replaced inside a matching case, so a language missing from
            // the switch returns an empty string.
            string source = string.Empty;
            switch (Languages.GetLanguage())
            {
                case Languages.Language.English:
                    if(ver == true)
                    {
                        source = "Pause";
                    }
                    else
                    {
                        source = "You lose!";
                    }
                    break;
                case Languages.Language.Russian:
                    if (ver == true)
                    {
                        source = "Пауза";
                    }
                    else
                    {
                        source = "Вы проиграли!";
                    }
                     break;
                case Languages.Language.Polish:
                    if (ver == true)
                    {
                        source = "Pauza";
                    }
                    else
                    {
                        source = "Tracisz!";
                    }
                     break;
                case Languages.Language.Italian:
                    if (ver == true)
                    {
                        source = "Pausa";
                    }
                    else
                    {
                        source = "Si perde!";
                    }
                     break;
                case Languages.Language.French:
                    if (ver == true)
                    {
                        source = "Pause";
                    }
                    else
                    {
                        source = "Si perde!";
                    }
                     break;
                case Languages.Language.Spanish:
                    if (ver == true)
                    {
                        source = "Pausa";
                    }
                    else
                    {
                        source = "Si perde!";
                    }
                     break;
                case Languages.Language.Portuguese:
                    if (ver == true)
                    {
                        source = "Pausa";
                    }
                    else
                    {
                        source = "Si perde!";
                    }
                     break;
            }
            return source;
        }

        public string Get_Text_Exit_Game()
        {
            // The English text is set before the switch, so a language with no case still gets the
            // English prompt.
            string source = "Do you want to quit ?";
            switch (Languages.GetLanguage())
            {
                case Languages.Language.English:
                   {
                        source = "Do you want to quit ?";
                        break;
                   }
                case Languages.Language.Russian:
                    {
                        source = "Вы хотите выйти ?";
                        break;
                    }
                case Languages.Language.Polish:
                    {
                        source = "Chcesz wyjść ?";
                        break;
                    }
                case Languages.Language.Italian:
                    {
                        source = "Vuoi uscire ?";
                        break;
                    }
                case Languages.Language.French:
                    {
                        source = "Voulez-vous quitter ?";
                        break;
                    }
                case Languages.Language.Spanish:
                    {
                        source = "Quieres renunciar ?";
                        break;
                    }
                case Languages.Language.Portuguese:
                    {
                        source = "Você quer sair ?";
                        break;
                    }
            }
            return source;
        }

    }
}
