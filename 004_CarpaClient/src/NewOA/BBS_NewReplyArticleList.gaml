<Form>
  <Label Name="desktitle" />
  <XWGrid Name="grid" />
  <Button Name="presonaldesktop" Text="doDeskTop" />
  <Button Name="todaynews" Text="doToday" />
  <Button Name="yesterdayreply" Text="doYsetorday" />
  <Button Name="beforereply" Text="doQianRi" />
</Form>
