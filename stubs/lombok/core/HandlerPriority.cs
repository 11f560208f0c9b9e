// Stand-in for the lombok.core.HandlerPriority annotation interface (only so HandlerPriorityAttribute compiles).
namespace lombok.core
{
    public interface HandlerPriority
    {
        int value();
        int subValue();
    }
}
