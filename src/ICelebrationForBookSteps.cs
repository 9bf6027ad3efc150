/// <summary>
/// A celebration that a book-steps exercise starts once it is solved.
/// </summary>
public interface ICelebrationForBookSteps
{
	void StartCelebration();
}
