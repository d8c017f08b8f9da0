<Form>
  <XWSelectorEdit Name="vipcardno" />
  <Button Name="btnLoad" Text="btnLoadClick" />
  <XWSelectorEdit Name="sOtype" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
</Form>
