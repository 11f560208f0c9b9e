// Stand-in for the lombok.javac.ResolutionResetNeeded marker annotation interface.
namespace lombok.javac
{
    public interface ResolutionResetNeeded { }
}
