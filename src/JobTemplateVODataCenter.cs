/// <summary>
/// JobTemplateVO table, keyed by jobID.
/// </summary>
public class JobTemplateVODataCenter : TemplateVODataCenter<JobTemplateVODataCenter, JobTemplateVO>
{
    protected override int GetID(JobTemplateVO templateVO)
    {
        return templateVO.jobID;
    }
}
