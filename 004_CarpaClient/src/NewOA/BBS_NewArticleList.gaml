<Form>
  <Label Name="desktitle" />
  <XWGrid Name="grid" />
  <Button Name="presonaldesktop" Text="doDeskTop" />
  <Button Name="beforedaynews" Text="doQianRi" />
  <Button Name="yesterdaynews" Text="doYsetorday" />
  <Button Name="todaynews" Text="doTodayNews" />
</Form>
