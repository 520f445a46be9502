/// <summary>
/// Controller of ExamView.
/// </summary>
public class ExamController : AbstractController
{
}
