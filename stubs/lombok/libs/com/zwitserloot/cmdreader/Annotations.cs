// Stand-in for lombok's cmdreader annotation interfaces (Description, Excludes, FullName, Mandatory,
// Requires, Sequential, Shorthand), only so the first commit's *Attribute classes compile.
namespace lombok.libs.com.zwitserloot.cmdreader
{
    public interface Description { string value(); }

    public interface Excludes { string[] value(); }

    public interface FullName { string value(); }

    public interface Mandatory
    {
        string[] onlyIf();
        string[] onlyIfNot();
    }

    public interface Requires { string[] value(); }

    public interface Sequential { }

    public interface Shorthand { string[] value(); }
}
