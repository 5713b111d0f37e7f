using System.Diagnostics;

namespace parser.ProgramacaoOrentadaAObjetos
{
    /// <summary>
    /// Temporizador de espera: IsTimeToAct responde sim uma vez passado o intervalo desde a criacao
    /// ou desde o ultimo sim.
    /// </summary>
    public class TimeReaction
    {
        private readonly double intervaloMs;
        private readonly Stopwatch relogio = Stopwatch.StartNew();

        public TimeReaction(double intervaloMs)
        {
            this.intervaloMs = intervaloMs;
        }

        public bool IsTimeToAct()
        {
            if (relogio.Elapsed.TotalMilliseconds < intervaloMs)
                return false;
            relogio.Restart();
            return true;
        }
    }
}
