namespace Melvevex.IDAL
{
}
