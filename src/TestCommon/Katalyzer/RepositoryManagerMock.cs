/*
 * Declares two empty mock classes that have no members or behavior.
 */
namespace TestCommon.Katalyzer
{
    public class RepositoryManagerMock
    {
    }

    public class RepositoryMemberMock
    {
    }
}
