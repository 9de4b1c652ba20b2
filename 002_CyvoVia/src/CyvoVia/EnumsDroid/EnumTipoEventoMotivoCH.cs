/*
 * Four event kinds with fixed integer values, numbered zero through three.
 */
namespace CyvoVia.EnumsDroid
{
    public enum EnumTipoEventoMotivoCH
    {
        motivoCH = 0,
        sexo = 1,
        gravidade = 2,
        tipoSocorro = 3,
    }
}
