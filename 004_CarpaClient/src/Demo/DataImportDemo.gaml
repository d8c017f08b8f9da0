<Form>
  <Button Name="__button1" Text="DoClick" />
  <Button Name="__button2" Text="DoBaseClick" />
  <ReportAction Name="ra" />
</Form>
