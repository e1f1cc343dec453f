/*
 * Bundles hero and hero-fragment records, each pairing server data with its static template and a
 * sort value.
 */
using UnityEngine;
public class HeroData
{
    public    long                 sortValue; //升级到满级时即60级时大于0 ,根据神秘品阶+英雄品质得到
    public    HeroTemplateVO       heroTmpl; //英雄静态数据模板
    public    HeroAttributeBean    heroServerData;  //对应服务器信息    

};
public class HeroDebrisData
{
    public long sortValue; 
    public bool couldCompound;
    public int fragmentType;

    public HeroFragmentMsgBean heroDebrisServerData;//碎片服务器数据
    public HeroFragmentTemplateVO heroDebrisTmpl;//碎片模板数据

};
