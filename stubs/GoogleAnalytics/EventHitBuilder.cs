// Stand-in for the Google Analytics plugin's EventHitBuilder.
public class EventHitBuilder
{
    internal string Category;
    internal string Action;

    public EventHitBuilder SetEventCategory(string eventCategory)
    {
        Category = eventCategory;
        return this;
    }

    public EventHitBuilder SetEventAction(string eventAction)
    {
        Action = eventAction;
        return this;
    }
}
