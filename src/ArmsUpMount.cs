/*
 * A held item toward which JuingongTrigger raises the hand; being this type is its whole role.
 */
public class ArmsUpMount : MountRefactor
{
}
