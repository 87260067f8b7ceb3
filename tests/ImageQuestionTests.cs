/*
 * Tests of image questions, run with a question pack written to disk that holds a single image
 * question. The question text carries the image address between two asterisks, and the rest is the
 * text shown, as the assertions on questionTextImage and the shown questionImage address confirm.
 * PlayImageQuestion writes the pack, plays a one-player game, and in its finally block restores
 * the pack file and the seen-counts file that the game changes. With the image on disk, the game
 * waits for the download, then shows and enlarges the image; without it, the question is skipped.
 */
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Game")]
public class ImageQuestionTests
{
	// A 2x3 PNG header, all the image the stand-in reads.
	static readonly byte[] png = { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 2, 0, 0, 0, 3 };

	// Plays a 1-player game of image questions only, from a question pack holding one image question.
	static void PlayImageQuestion(bool imageOnDisk)
	{
		string image = Path.Combine(Application.persistentDataPath, "image-question.png");
		string pack = Path.Combine(Application.persistentDataPath, "Questions", "3_Marvel_" + Configuracion.getConfig("language") + ".xml");
		// Taking a question changes the seen counts in QNS.xml, so the file is kept and written
		// back afterwards.
		string qns = Path.Combine(Application.persistentDataPath, "QNS.xml"), seen = File.ReadAllText(qns);
		// null means there was no pack before, so the finally block deletes the file instead of
		// restoring it.
		string kept = File.Exists(pack) ? File.ReadAllText(pack) : null;
		Directory.CreateDirectory(Path.GetDirectoryName(pack));
		File.WriteAllText(pack, "<QuestionsCollection><ListaQuestions><Question question=\"*file://" + image + "*Which figure is it?\">"
			+ "<answer1_correct>A</answer1_correct><answer2_difficult>B</answer2_difficult><answer3_standar>C</answer3_standar><answer4_fool>D</answer4_fool>"
			+ "<ListaTypes><Type><type>FANTASY</type></Type></ListaTypes><difficulty>1</difficulty><year>2000</year><ListaMedia /><label>MARVEL</label></Question></ListaQuestions></QuestionsCollection>");
		if (imageOnDisk)
			File.WriteAllBytes(image, png);
		try {
			Game.Start();
			Configuracion.changeConfig("customGame_Fantasy", "1");
			Game.Get<TestCreation>().imageTesting = true;
			Game.Do(Printed.QuickGame);
			if (imageOnDisk)
				Assert.True(SpinWait.SpinUntil(Game.Get<DownloadImage>().ImageReady, 5000)); // the file download
			Game.Do("click soloPlayerInfiniteCanvas CheckIfNextQuestionAndContinue 9");
		} finally {
			File.Delete(image);
			if (kept == null)
				File.Delete(pack);
			else
				File.WriteAllText(pack, kept);
			File.WriteAllText(qns, seen);
		}
	}

	[Fact]
	public void AnImageQuestionShowsItsDownloadedImageWhichEnlarges()
	{
		PlayImageQuestion(true);
		ShowQuestionManager question = Game.Get<ShowQuestionManager>();
		Assert.True(question.questionImage.activeSelf);
		Assert.Equal("Which figure is it?", question.questionTextImage.text);
		Sprite image = question.questionImage.GetComponent<Image>().sprite;
		// The texture takes its 2 by 3 size from the header the test wrote.
		Assert.Equal(new[] { 2, 3 }, new[] { image.texture.width, image.texture.height });
		Assert.Contains("questionImage: file://" + Path.Combine(Application.persistentDataPath, "image-question.png"), Game.Show());

		BigImageQuestion big = Game.Get<BigImageQuestion>();
		Game.Do("click BigImageQuestion OpenBigImage");
		Assert.True(big.bigImageFrame.activeSelf);
		// The enlarged view uses the same sprite object, not a copy.
		Assert.Same(image, big.bigImage.sprite);
		Game.Do("click BigImageQuestion CloseBigImage");
		Assert.False(big.bigImageFrame.activeSelf);
	}

	[Fact]
	public void AnImageQuestionWhoseImageIsNotReadyIsSkipped()
	{
		// Without the file, the image never becomes ready, so the only question is skipped and the
		// game goes straight to its end.
		PlayImageQuestion(false);
		Assert.False(Game.Screen("gameCanvas").activeSelf);
		Assert.True(Game.Screen("endOfGameCanvas").activeSelf); // it was the only question
	}
}
