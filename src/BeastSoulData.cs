/*
 * Pairs one beast soul's server record with its static template and a sort value.
 */
using UnityEngine;
public class BeastSoulData
{
    public   Flag            svrData;
    public   int             sortValue;
    public   FlagTemplateVO  tmpl;
}
