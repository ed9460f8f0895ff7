// Stand-in for the EasyMobile asset: the scripts import it and call nothing of it.
namespace EasyMobile { }
