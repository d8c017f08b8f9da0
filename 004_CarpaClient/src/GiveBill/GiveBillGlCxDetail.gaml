<Form>
  <HiddenField Name="btypeall" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid">
    <Column DataField="ntotalmoney" />
  </XWGrid>
  <Button Name="btnNext" Text="doShowBill" />
  <Button Name="__button1" Text="Reopens the query options" />
  <Button Name="__button2" Text="doSort" />
  <Button Name="btncgxs" Text="Each button's Tag picks the view to switch to" />
  <Button Name="btnxs" Text="Each button's Tag picks the view to switch to" />
  <Button Name="btncg" Text="Each button's Tag picks the view to switch to" />
  <Button Name="btnzshz" Text="Each button's Tag picks the view to switch to" />
  <Button Name="btnzs" Text="Each button's Tag picks the view to switch to" />
  <Button Name="btnhz" Text="Each button's Tag picks the view to switch to" />
</Form>
