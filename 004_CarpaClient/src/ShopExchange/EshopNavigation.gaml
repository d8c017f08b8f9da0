<Form>
  <PageControl Name="tabStep" />
  <Run Name="step1" />
  <Run Name="step2" />
  <Run Name="step3" />
  <Run Name="step4" />
  <Run Name="step5" />
</Form>
