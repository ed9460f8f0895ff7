// Stand-in for the tweening asset (DOTween): the scripts import it and call nothing of it.
namespace DG.Tweening { }
