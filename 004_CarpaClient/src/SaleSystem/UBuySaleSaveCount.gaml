<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <Button Name="__button1" Text="Runs the summary query only after both dates are present and ordered" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnLine" />
  <Button Name="btnColorSizeMx" />
</Form>
