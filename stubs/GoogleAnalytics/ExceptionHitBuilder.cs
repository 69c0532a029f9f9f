// Stand-in for the Google Analytics plugin's ExceptionHitBuilder.
public class ExceptionHitBuilder
{
    internal string Description;
    internal bool Fatal;

    public ExceptionHitBuilder SetExceptionDescription(string exceptionDescription)
    {
        Description = exceptionDescription;
        return this;
    }

    public ExceptionHitBuilder SetFatal(bool fatal)
    {
        Fatal = fatal;
        return this;
    }
}
