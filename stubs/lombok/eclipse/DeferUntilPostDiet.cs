// Stand-in for the lombok.eclipse.DeferUntilPostDiet marker annotation interface.
namespace lombok.eclipse
{
    public interface DeferUntilPostDiet { }
}
