// Stand-in for DOTween (DG.Tweening, served by no registry): imported, nothing called.
namespace DG.Tweening
{
}
