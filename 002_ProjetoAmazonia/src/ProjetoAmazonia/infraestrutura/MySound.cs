/*
 * Plays game sound effects and music through System.Media.SoundPlayer, looked up by short names in
 * two static dictionaries. Initialize fills both tables with wav paths relative to the working
 * directory. It runs the first time any public method is called while the effects table is empty.
 * Effects play once via Play, music repeats via PlayLooping, and either can be stopped by name.
 */
using System.Collections.Generic;
using System.Media;


namespace ProjetoAmazonia.infraestrutura
{
    internal class MySound
    {
        static Dictionary<string, SoundPlayer> SonsDoJogo = new Dictionary<string, SoundPlayer>();
        static Dictionary<string,SoundPlayer> MusicasDoJogo = new Dictionary<string, SoundPlayer>();
        static private void Initialize()
        {
            // The guard tests only SonsDoJogo; both dictionaries are filled in the same block, so
            // one count stands for both.
            if (SonsDoJogo.Count == 0)
            {
                // Constructing a SoundPlayer from a path only records the location; a missing file
                // shows up later, when Play or PlayLooping tries to load it.
                SonsDoJogo["chuva"]=(new SoundPlayer(@"sons e musicas/som de chuva/sound_of_heavy_rain,-1760706122365.wav"));
                SonsDoJogo["construcao"]=(new SoundPlayer(@"sons e musicas/sonsDeConstrucaoEdificio/a_sounds_of_hammers__#2-1764073363400.wav"));
                SonsDoJogo["compra"] = (new SoundPlayer(@"sons e musicas/sonsDeCompra/sounds_of_many_coins_#3-1760536733524.wav"));
                SonsDoJogo["explosao"] = (new SoundPlayer(@"sons e musicas/sonsDeExplosao/somExplosao.wav"));
                SonsDoJogo["regar"] = (new SoundPlayer(@"sons e musicas/sonsDeRegarPlantas/sounds_of_a_garden_s_#1-1760537004548.wav"));
                SonsDoJogo["satelite"] = (new SoundPlayer(@"sons e musicas/sonsDeSatelite/a_sound_of_manys_bee_#2-1764073170391.wav"));
                SonsDoJogo["plantar"] = (new SoundPlayer(@"sons e musicas/som de plantar arvore/a_sound_like_plantin_#2-1764072732152.wav"));
                SonsDoJogo["recompensa"] = (new SoundPlayer(@"sons e musicas/som de recompensa ganha/music_to_earn_a_rewa-1760706716832.wav"));
                SonsDoJogo["missaoCumprida"] = (new SoundPlayer(@"sons e musicas/som de missao completa/hit_song,_mission_ac-1760706545518.wav"));
                SonsDoJogo["missaoFalhou"] = (new SoundPlayer(@"sons e musicas/novos sons/a_music_of_fails_mis_#4-1764073268730.wav"));


                MusicasDoJogo["principal"]= (new SoundPlayer(@"sons e musicas/MUSICA/musica do menu principal/MUSCStr-Epic_and_energetic_i-Elevenlabs.wav"));
            }
        }

        public static void PlaySom(string nomeSom)
        {
            if(SonsDoJogo.Count == 0)
            {
                Initialize();
            }

            // An unknown name throws KeyNotFoundException from the dictionary indexer; there is no
            // fallback sound.
            SonsDoJogo[nomeSom].Play();
        }
        public static void StopSom(string nomeSom)
        {
            if (SonsDoJogo.Count == 0)
            {
                Initialize();
            }
            SonsDoJogo[nomeSom].Stop();
        }

        /// <summary>
        /// Only "principal" is registered as music; PlayLooping repeats it until StopMusica is
        /// called with the same name.
        /// </summary>
        public static void PlayMusica(string nomeMusica)
        {
            if (SonsDoJogo.Count == 0)
            {
                Initialize();
            }
            MusicasDoJogo[nomeMusica].PlayLooping();
        }

        public static void StopMusica(string nomeMusica)
        {
            if (SonsDoJogo.Count == 0)
            {
                Initialize();
            }

            MusicasDoJogo[nomeMusica].Stop();
        }
    }
}
