// Stand-in for the CMS host: the interface through which the CMS hands a block its stored data.
using System.Xml;

namespace SyvoLor.Cms.Display
{
	public interface IBlockCmsComponent
	{
		void InitializeCmsComponent(short appID, string applicationPath, string userName, string userPassword,
			int docID, XmlNode blockData, int blockIndex);
	}
}
